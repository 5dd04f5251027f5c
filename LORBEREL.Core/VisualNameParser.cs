using System;
using LORBEREL.Common;

namespace LORBEREL.Core
{
    /// <summary>
    /// Reads a visual's name written by <see cref="VisualsIdGenerator"/>: the element type, the part of the
    /// element (a value of the Visual{ElementType}ElementPart enum of LORBEREL.Common) and the element id.
    /// A name in another form leaves the parts it can't read at their defaults.
    /// </summary>
    public class VisualNameParser
    {
        public VisualNameParser(string name)
        {
            var parts = (name ?? string.Empty).Split(VisualsIdGenerator.Separator);
            if (parts.Length != 3 || !int.TryParse(parts[0], out var elementType))
            {
                return;
            }

            ElementType = (VisualTimelineElementType)elementType;
            ElementPart = ParsePart(ElementType, parts[1]);
            Guid.TryParse(parts[2], out var id);
            Id = id;
        }

        public VisualTimelineElementType ElementType { get; }

        public object ElementPart { get; }

        public Guid Id { get; }

        private static object ParsePart(VisualTimelineElementType elementType, string part)
        {
            // the element type's name may have aliases: look for the part enum under each of them
            foreach (var typeName in Enum.GetNames(typeof(VisualTimelineElementType)))
            {
                var partType = typeof(VisualTimelineElementType).Assembly.GetType($"LORBEREL.Common.Visual{typeName}ElementPart");
                if (partType != null && partType.IsEnum && int.TryParse(part, out var value)
                    && (VisualTimelineElementType)Enum.Parse(typeof(VisualTimelineElementType), typeName) == elementType)
                {
                    return Enum.ToObject(partType, value);
                }
            }

            return part;
        }
    }
}
