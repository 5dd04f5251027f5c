/*
 * Keeps two colour sets: a fixed list of ten generic colours, and an observable theme palette.
 * SetThemeColors rebuilds the palette from a matrix with one RGB row per colour, or from a
 * built-in set of ten when given null. GetThemeColorIndex finds a colour in the palette by RGB
 * alone, and GetSwimlaneNextColor uses it to step through the palette for successive swimlanes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Security;
using System.Windows;
using System.Windows.Media;
using log4net;

namespace LORBEREL.Common.ColorProvider
{
    public class DefaultColors
    {
        public static ILog Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        public static Color MilestoneColor = Color.FromRgb(0x00, 0x72, 0xbc);
        public static Color TaskColor = Color.FromRgb(0x00, 0x72, 0xbc);

        public static readonly List<Color> GenericColors = new List<Color>()
            {
                (Color)ColorConverter.ConvertFromString("#737373"),     //Gris
                (Color)ColorConverter.ConvertFromString("#B20E12"),     //Rouge foncé
                (Color)ColorConverter.ConvertFromString("#EA161E"),     //Rouge
                (Color)ColorConverter.ConvertFromString("#FEBA0A"),     //Mangue
                (Color)ColorConverter.ConvertFromString("#96D642"),     //Vert clair
                (Color)ColorConverter.ConvertFromString("#1AAA42"),     //Vert foncé
                (Color)ColorConverter.ConvertFromString("#02B2EE"),     //Bleu clair
                (Color)ColorConverter.ConvertFromString("#0072BC"),     //Bleu foncé
                (Color)ColorConverter.ConvertFromString("#2F3699"),     //Mauve foncé
                (Color)ColorConverter.ConvertFromString("#6F3198"),     //Mauve
            };

        /// <summary>
        /// Shared and observable, so every change is seen by whatever is bound to it. It stays
        /// empty until SetThemeColors runs.
        /// </summary>
        public static readonly ObservableCollection<Color> ThemeColors = new ObservableCollection<Color>();


        public static void SetThemeColors(int[,] themeColors)
        {
            CreateThemeColorCollectionFromRgbMatrix(themeColors);
        }

        private static void CreateThemeColorCollectionFromRgbMatrix(int[,] themeColors)
        {
            do  // Once only. Standard block form. Allows early exit.
            {
                // The palette is cleared before anything is added, so a matrix that fails part way
                // leaves only the colours added before the failure.
                ThemeColors.Clear();

                if (themeColors == null)
                {
                    // Initialize with classic colors
                    foreach (var color in new[]
                        {
                            C(0xFF, 0xFF, 0xFF), C(000, 000, 000), C(0xEE, 0xEC, 0xE1), C(0x1F, 0x49, 0x7D), C(0x4F, 0x81, 0xBD), C(0xC0, 0x50, 0x4D), C(0x9B, 0xBB, 0x59), C(0x80, 0x64, 0xA2), C(0x4B, 0xAC, 0xC6), C(0xF7, 0x96, 0x46)
                        })
                    {
                        ThemeColors.Add(color);
                    }
                    break;
                }

                try
                {

                    // The matrix needs at least 10 rows and 3 columns, read as red, green and
                    // blue. A smaller matrix raises IndexOutOfRangeException, which is only logged
                    // below.
                    for (var index = 0; index < 10; index++)
                    {
                        var red = themeColors[index, 0];
                        var green = themeColors[index, 1];
                        var blue = themeColors[index, 2];
                        ThemeColors.Add(C(red, green, blue));
                    }
                }
                catch (Exception exception)
                {
                    Logger.Error(exception);
                }
            }
            while (false);
        }


        private static Color C(int red, int green, int blue)
        {
            // Alpha is always opaque. The unchecked byte casts keep only the low 8 bits, so 256
            // becomes 0 and -1 becomes 255.
            return Color.FromArgb(0xFF, (byte)red, (byte)green, (byte)blue);
        }

        public static int GetThemeColorIndex(Color color)
        {
            for (int i = 0; i < ThemeColors.Count; i++)
            {
                var c = ThemeColors[i];
                // Alpha is ignored in the match, and when the palette holds duplicates the first
                // matching entry wins.
                if ((c.R == color.R) && (c.G == color.G) && (c.B == color.B))
                {
                    return i;
                }
            }
            return -1;
        }

        public static Color GetSwimlaneNextColor(Color? previousSwimlaneBaseColor)
        {            
            var previousThemeColorIndex = !previousSwimlaneBaseColor.HasValue ? -1 : GetThemeColorIndex(previousSwimlaneBaseColor.Value);

            // Example with ten colours: no previous colour, or one missing from the palette, gives
            // index 4, and previous index 4 gives 5. Previous index 9, the last, wraps to 4 rather
            // than 0. A palette with fewer than five colours makes index 4 out of range.
            var nextThemeColorIndex = (previousThemeColorIndex == -1 || (previousThemeColorIndex == ThemeColors.Count - 1)) ? 4 : previousThemeColorIndex + 1;

            var color = ThemeColors[nextThemeColorIndex];
            return color;
        }
    }
}
