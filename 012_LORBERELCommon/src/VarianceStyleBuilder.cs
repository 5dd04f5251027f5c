/*
 * Builds the text style for variance labels: it starts from the base text style, then applies a
 * fixed colour and font.
 */
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.StyleBuilders;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common
{
    public class VarianceStyleBuilder : StyleBuilderBase
    {
        private VarianceStyle Initialize()
        {
            return new VarianceStyle { TextStyle = BuildTextStyle() };
        }

        /// <summary>
        /// Declared with new, so it hides the base Build rather than overriding it; a call through
        /// a StyleBuilderBase reference runs the base version.
        /// </summary>
        public new VarianceStyle Build()
        {
            var result = Initialize();
             var color = new DefaultColorProvider().GetPvAVarianceTextColor();
             result.TextStyle.Foreground = new SolidColorBrush(color);
             result.TextStyle.FontSettings = new FontSettings
             {
                 FontName = "Calibri",
                 FontSize = 11
             };
            return result;
        }
    }
}
