/*
 * Theme preview element that also carries selection content next to the rendered element and its
 * Visual, which the base constructor parses for element type and part.
 */
using LORBEREL.Core.Visuals;

namespace Foundation.Contracts.ThemePreview
{
    public class ThemePreviewDependencyElementDto : ThemePreviewElementDto
    {
        public ThemePreviewDependencyElementDto(object renderedElement, object selectionContent, Visual data) : base(renderedElement, data)
        {
            SelectionContent = selectionContent;
        }

        public object SelectionContent { get; }
    }
}
