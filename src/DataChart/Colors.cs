/*
 * Maps each chart palette to a fixed list of colours, which callers take in turn for segments or
 * series. Each call builds a new array, so a caller may change the result without touching later
 * ones.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace MiscLib.DataChart
{
    /// <summary>
    /// The colours of each chart palette, in the order segments and series take them.
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// Never returns null or an empty array, because any value not listed falls to the default
        /// list, including an integer cast to the enum that it does not define. The lists run from
        /// six to ten colours, so a caller picking index % length wraps at different points. For
        /// example, the eighth item (index 7) gets Grayscale's first colour again but Lime under
        /// Bright.
        /// </summary>
        public static Color[] GetColorsFromPalette(ChartColorPalette Palette)
        {
            switch (Palette)
            {
                case ChartColorPalette.Bright:
                    return new[] { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Gold, Color.DeepSkyBlue, Color.Magenta, Color.Lime, Color.Brown };
                case ChartColorPalette.Grayscale:
                    // Equal red, green and blue on every entry, so each is an opaque grey, going
                    // from dark to light in steps of 32 up to 208, then 232.
                    return new[] { Color.FromArgb(48, 48, 48), Color.FromArgb(80, 80, 80), Color.FromArgb(112, 112, 112), Color.FromArgb(144, 144, 144), Color.FromArgb(176, 176, 176), Color.FromArgb(208, 208, 208), Color.FromArgb(232, 232, 232) };
                case ChartColorPalette.Excel:
                    return new[] { Color.SteelBlue, Color.IndianRed, Color.OliveDrab, Color.MediumPurple, Color.CadetBlue, Color.SandyBrown, Color.LightSteelBlue, Color.RosyBrown };
                case ChartColorPalette.Light:
                    return new[] { Color.Lavender, Color.LightCyan, Color.LightPink, Color.LightGreen, Color.LightYellow, Color.LightSalmon, Color.LightBlue, Color.MistyRose };
                case ChartColorPalette.Pastel:
                    return new[] { Color.PowderBlue, Color.PaleGreen, Color.PeachPuff, Color.Plum, Color.LemonChiffon, Color.LightCoral, Color.PaleTurquoise, Color.Thistle };
                case ChartColorPalette.EarthTones:
                    return new[] { Color.Sienna, Color.Peru, Color.DarkOliveGreen, Color.Tan, Color.SaddleBrown, Color.DarkKhaki, Color.RosyBrown, Color.OliveDrab };
                case ChartColorPalette.SemiTransparent:
                    // FromArgb(150, color) keeps the named colour's RGB and sets alpha to 150 of
                    // 255. That is about 59 % opaque, so overlapping segments show through each
                    // other.
                    return new[] { Color.FromArgb(150, Color.Red), Color.FromArgb(150, Color.Green), Color.FromArgb(150, Color.Blue), Color.FromArgb(150, Color.Gold), Color.FromArgb(150, Color.Magenta), Color.FromArgb(150, Color.Cyan), Color.FromArgb(150, Color.Orange) };
                case ChartColorPalette.Berry:
                    return new[] { Color.BlueViolet, Color.MediumOrchid, Color.Purple, Color.DarkMagenta, Color.MediumSlateBlue, Color.Orchid, Color.Indigo, Color.Plum };
                case ChartColorPalette.Chocolate:
                    return new[] { Color.Chocolate, Color.SaddleBrown, Color.Sienna, Color.Peru, Color.BurlyWood, Color.Maroon, Color.Tan, Color.Brown };
                case ChartColorPalette.Fire:
                    return new[] { Color.Gold, Color.Orange, Color.DarkOrange, Color.OrangeRed, Color.Red, Color.Firebrick, Color.DarkRed, Color.Yellow };
                case ChartColorPalette.SeaGreen:
                    return new[] { Color.SeaGreen, Color.MediumSeaGreen, Color.LightSeaGreen, Color.DarkSeaGreen, Color.Teal, Color.MediumAquamarine, Color.CadetBlue, Color.Aquamarine };
                case ChartColorPalette.BrightPastel:
                    return new[] { Color.CornflowerBlue, Color.LightSalmon, Color.MediumAquamarine, Color.Khaki, Color.Plum, Color.SkyBlue, Color.LightGreen, Color.PaleVioletRed, Color.Wheat, Color.LightSteelBlue };
                case ChartColorPalette.None:
                default:
                    // No palette: plain colours, so segments still tell apart.
                    return new[] { Color.Black, Color.Gray, Color.Silver, Color.DimGray, Color.DarkGray, Color.Gainsboro };
            }
        }
    }
}
