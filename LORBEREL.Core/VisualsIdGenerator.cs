using System;
using LORBEREL.Common;

namespace LORBEREL.Core
{
    /// <summary>
    /// Names the visuals (and so the shapes drawn for them): "{element type}_{element part}_{element id}", the type
    /// and the part by their numbers (enum names may have aliases), the id without dashes.
    /// <see cref="VisualNameParser"/> reads such a name back.
    /// </summary>
    public static class VisualsIdGenerator
    {
        public const char Separator = '_';

        public static string GenerateUniqueId(Guid id, VisualTimelineElementType elementType, object timelineElementTypePart)
        {
            var part = timelineElementTypePart is Enum ? Convert.ToInt32(timelineElementTypePart).ToString() : timelineElementTypePart?.ToString();
            return $"{(int)elementType}{Separator}{part}{Separator}{id:N}";
        }
    }
}
