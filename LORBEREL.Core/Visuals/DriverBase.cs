using System.Collections.Generic;
using LORBEREL.Core.Visuals.Dependencies;

namespace LORBEREL.Core.Visuals
{
    /// <summary>
    /// Draws a laid out timeline: <see cref="Render"/> hands each visual of the timeline to the hook for its kind,
    /// and then lets the driver arrange the drawing order of what was drawn. A hook records the name and ZOrder of
    /// what it drew in <see cref="_renderedVisualsOrder"/>.
    /// </summary>
    public abstract class DriverBase
    {
        protected readonly TimelineVisual _timelineVisual;
        protected Dictionary<string, int> _renderedVisualsOrder = new Dictionary<string, int>();

        protected DriverBase(TimelineVisual visual)
        {
            _timelineVisual = visual;
        }

        public void Render()
        {
            _renderedVisualsOrder = new Dictionary<string, int>();

            foreach (var visual in _timelineVisual.Visuals)
            {
                switch (visual)
                {
                    case TextVisual textVisual:
                        RenderTextVisual(textVisual);
                        break;
                    case ShapeVisual shapeVisual:
                        RenderShapeVisual(shapeVisual);
                        break;
                    case LineVisual lineVisual:
                        RenderLineVisual(lineVisual);
                        break;
                    case ConnectorVisual connectorVisual:
                        RenderConnectorVisual(connectorVisual);
                        break;
                    case DependencyVisual dependencyVisual:
                        RenderDependencyVisual(dependencyVisual);
                        break;
                }
            }

            ArrangeZOrder(_renderedVisualsOrder);
        }

        protected abstract void RenderTextVisual(TextVisual visual);

        protected abstract void RenderShapeVisual(ShapeVisual visual);

        protected abstract void RenderConnectorVisual(ConnectorVisual visual);

        protected abstract void RenderLineVisual(LineVisual visual);

        protected abstract void RenderDependencyVisual(DependencyVisual visual);

        protected abstract void ArrangeZOrder(Dictionary<string, int> renderedVisualsZOrder);
    }
}
