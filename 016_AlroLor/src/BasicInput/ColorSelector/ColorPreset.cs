/*
 * Holds a named palette of ten WPF colors, two for text and eight accents. The constructor assigns
 * every one of them, and each stays freely settable afterwards through its public property.
 */
using System.Windows.Media;

namespace AlroLor.BasicInput.ColorSelector
{
    public class ColorPreset
    {
        /// <summary>
        /// Arguments map one to one onto the properties in the same order, with the name last.
        /// Nothing is validated, so a null name is stored as given.
        /// </summary>
        public ColorPreset(Color textDarkColor, 
             Color textLightColor, 
             Color accentOneColor, 
             Color accentTwoColor, 
             Color accentThreeColor, 
             Color accentFourColor, 
             Color accentFiveColor, 
             Color accentSixColor, 
             Color accentSevenColor, 
             Color accentEightColor, 
             string colorPresetName)
        {
            TextDarkColor = textDarkColor;
            TextLightColor = textLightColor;
            AccentOneColor = accentOneColor;
            AccentTwoColor = accentTwoColor;
            AccentThreeColor = accentThreeColor;
            AccentFourColor = accentFourColor;
            AccentFiveColor = accentFiveColor;
            AccentSixColor = accentSixColor;
            AccentSevenColor = accentSevenColor;
            AccentEightColor = accentEightColor;
            ColorPresetName = colorPresetName;
        }

        /// <summary>
        /// Color is a value type, so each property keeps its own copy. Changing a caller's Color
        /// variable later leaves the preset untouched.
        /// </summary>
        public Color TextDarkColor { get; set; }
        public Color TextLightColor { get; set; }
        public Color AccentOneColor { get; set; }
        public Color AccentTwoColor { get; set; }
        public Color AccentThreeColor { get; set; }
        public Color AccentFourColor { get; set; }
        public Color AccentFiveColor { get; set; }
        public Color AccentSixColor { get; set; }
        public Color AccentSevenColor { get; set; }
        public Color AccentEightColor { get; set; }
        public string ColorPresetName { get; set; }
    }

}
