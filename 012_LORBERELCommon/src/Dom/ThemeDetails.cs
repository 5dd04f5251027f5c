using System;

namespace LORBEREL.Common.Dom
{
    /// <summary>
    /// Container class for theme details.
    /// </summary>
    [Serializable]
    public class ThemeDetails
    {
        /// <summary>
        /// Id of the theme.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Title of the theme.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Category to which theme belongs to
        /// </summary>
        public Theme.DomThemeCategory Category { get; set; }
    }
}
