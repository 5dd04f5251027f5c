/*
 * The colour picker's row of standard colours.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace AlroLor.BasicInput.ColorPicker
{
    public class StandardColors
    {
        public List<Color> StandardColorsList { get; } = new List<Color>
        {
            Color.FromRgb(0xC0, 0x00, 0x00), Color.FromRgb(0xFF, 0x00, 0x00), Color.FromRgb(0xFF, 0xC0, 0x00),
            Color.FromRgb(0xFF, 0xFF, 0x00), Color.FromRgb(0x92, 0xD0, 0x50), Color.FromRgb(0x00, 0xB0, 0x50),
            Color.FromRgb(0x00, 0xB0, 0xF0), Color.FromRgb(0x00, 0x70, 0xC0), Color.FromRgb(0x00, 0x20, 0x60),
            Color.FromRgb(0x70, 0x30, 0xA0)
        };
    }
}
