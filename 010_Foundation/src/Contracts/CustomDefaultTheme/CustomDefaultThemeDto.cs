/*
 * Identifies a custom default theme by its Guid and its ThemeCategory.
 */
using System;
using Model.Themes;

namespace Foundation.Contracts.CustomDefaultTheme
{
    public class CustomDefaultThemeDto
    {
        public Guid ThemeId { get; set; }
        public ThemeCategory ThemeCategory { get; set; }
    }
}
