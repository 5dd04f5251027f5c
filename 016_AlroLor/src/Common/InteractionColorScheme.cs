/*
 * Names the theme resource a control part takes in each interaction state. The control templates
 * read these keys through the DynamicResource markup extension, so the brush follows the current
 * theme.
 */
using AlroLor.Markup;

namespace AlroLor.Common
{
    public class InteractionColorScheme
    {
        public ThemeResource Default { get; set; }
        public ThemeResource MouseOver { get; set; }
        public ThemeResource Pressed { get; set; }
        public ThemeResource Disabled { get; set; }
        public ThemeResource Checked { get; set; }
    }
}
