/*
 * Pairs a rendered preview element with its source Visual and caches the element type and part
 * parsed from the Visual's name at construction. Style ids start as Guid.Empty and change only
 * through the two Update methods.
 */
using System;
using LORBEREL.Common;
using LORBEREL.Core;
using LORBEREL.Core.Visuals;

namespace Foundation.Contracts.ThemePreview
{
    public class ThemePreviewElementDto
    {
        public ThemePreviewElementDto(object renderedElement, Visual data)
        {
            ElementContent = renderedElement;
            ElementData = data;
            // The name is parsed once here, so renaming the Visual later does not change
            // ElementType or ElementSubType; a null data throws on data.Name.
            var elementName = new VisualNameParser(data.Name);
            ElementType = elementName.ElementType;
            ElementSubType = elementName.ElementPart;
        }

        public Guid StyleId { get; private set; }
        public Guid ParentStyleId { get; private set; }
        public object ElementContent { get; }
        public Visual ElementData { get; }
        public VisualTimelineElementType ElementType { get; }
        public object ElementSubType { get; }

        public void UpdateStyleId(Guid id)
        {
            StyleId = id;
        }

        public void UpdateParentStyleId(Guid id)
        {
            ParentStyleId = id;
        }
    }
}
