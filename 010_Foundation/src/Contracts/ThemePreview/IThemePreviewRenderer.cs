/*
 * Renders a TimelineDocument into a read-only collection of ThemePreviewElementDto items, with
 * either default or caller-given vertical and horizontal paddings, and reports a render Size.
 */
using LORBEREL.Common.Dom;
using System.Collections.Generic;
using System.Windows;

namespace Foundation.Contracts.ThemePreview
{
    public interface IThemePreviewRenderer
    {
        IReadOnlyCollection<ThemePreviewElementDto> RenderTimeline(TimelineDocument doc);
        IReadOnlyCollection<ThemePreviewElementDto> RenderTimelineWithSpecificPaddings(TimelineDocument doc,
            int verticalPadding,
            int horizontalPadding);
        Size GetRenderSize();
    }
}
