/*
 * Renders a TimelineDocument preview onto a WPF Canvas that is set and removed separately, with a
 * switch for normalizing the content position.
 */
using System.Windows.Controls;
using LORBEREL.Common.Dom;

namespace Foundation.Contracts
{
    public interface ITimelinePreviewRenderer
    {
        void SetCanvas(Canvas canvas);

        void RemoveCanvas();

        void RenderTimeline(TimelineDocument doc);

        void AllowNormalizeCanvasContentPosition(bool allowed);
    }
}
