/*
 * Renders timeline visuals onto a PowerPoint slide by passing each kind of visual to a static
 * renderer, together with a shared shape cache and the slide's theme colors. After each render,
 * the visual's name and z-order are recorded in the base class's collection. ArrangeZOrder later
 * hands that map to ShapeVisualZOrder to restack the drawn shapes.
 */
using System.Collections.Generic;
using NetOffice.PowerPointApi;
using LORBEREL.Core.Visuals;
using LORBEREL.Core.Visuals.Dependencies;
using LORBEREL.Drivers.PptComApi.Renderers;

namespace LORBEREL.Drivers.PptComApi
{
    public class Driver : DriverBase
    {
        /// <summary>
        /// Shared with subclasses, which use it to look up the shapes that the renderers created.
        /// </summary>
        protected readonly ShapesCache _shapesCache;
        protected readonly ThemeColors _themeColors;
        protected readonly string _themeBodyFont;

        public Driver(TimelineVisual visual, Slide slide, ShapesCache shapesCache, string themeBodyFont)
            : base(visual)
        {
            _shapesCache = shapesCache;
            // Theme colors are read from the slide once here and reused by every render call of
            // this driver.
            _themeColors = new ThemeColors(slide);
            _themeBodyFont = themeBodyFont;
        }

        protected override void RenderTextVisual(TextVisual visual)
        {
            TextVisualRenderer.Render(visual, _shapesCache, _themeColors, _themeBodyFont);
            _renderedVisualsOrder.Add(visual.Name, visual.ZOrder);
        }

        protected override void RenderShapeVisual(ShapeVisual visual)
        {
            ShapeVisualRenderer.Render(visual, _shapesCache, _themeColors);
            _renderedVisualsOrder.Add(visual.Name, visual.ZOrder);
        }

        protected override void RenderConnectorVisual(ConnectorVisual visual)
        {
            // Connectors go through the same renderer as shape and line visuals.
            ShapeVisualRenderer.Render(visual, _shapesCache, _themeColors);

            // A connector is recorded once per visible segment rather than under its own name, and
            // each segment takes the connector's z-order, so only visible segments enter the
            // z-order map.
            foreach (Segment segment in visual.VisibleSegments)
                _renderedVisualsOrder.Add(segment.Name, visual.ZOrder);
        }

        protected override void RenderLineVisual(LineVisual visual)
        {
            ShapeVisualRenderer.Render(visual, _shapesCache, _themeColors);
            _renderedVisualsOrder.Add(visual.Name, visual.ZOrder);
        }

        protected override void RenderDependencyVisual(DependencyVisual visual)
        {
            FreeFormVisualRenderer.Render(visual, _shapesCache, _themeColors);
            _renderedVisualsOrder.Add(visual.Name, visual.ZOrder);
        }

        protected override void ArrangeZOrder(Dictionary<string, int> renderedVisualsZOrder)
        {
            ShapeVisualZOrder.Arrange(_shapesCache, renderedVisualsZOrder);
        }
    }
}
