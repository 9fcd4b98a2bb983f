/*
 * Converts between Color and hue/saturation/value triples using the piecewise sector formulas.
 * HSVtoRGB takes hue in degrees and saturation and value in thousandths (0 to 1000). RGBtoHSV
 * returns hue in whole degrees and saturation and value in percent (0 to 100).
 */
using System;

using System.Drawing;

namespace MiscLib.Encoding
{
    public class ColourEncoding
	{
        public static Color HSVtoRGB(int h, int s, int v)
        {
            // Wraps the hue into one turn, so 370 becomes 10.
            double _h = h % 360; // hue
            double _s = s / 1000d;// saturation
            double _v = v / 1000d; // brightness
            double _r=0, _g=0, _b=0;

            // c is the chroma, x the middle channel within the current 60-degree sector, and m the
            // offset added to every channel. For example, h=0, s=1000, v=1000 gives c=1, x=0, m=0,
            // which is (255,0,0).
            double _c = _v * _s;
            double _x = _c * (1 - Math.Abs((_h / 60d) % 2 - 1));
            double _m = _v - _c;

            // Each 60-degree sector decides which channels get c and x. For h=90: 90/60=1.5,
            // 1.5%2=1.5, |1.5-1|=0.5, so x=c*0.5 with r=x and g=c.
            if (_h < 60)
            {
                _r = _c;
                _g = _x;
                _b = 0;
            }
            else if (_h < 120)
            {
                _r = _x;
                _g = _c;
                _b = 0;
            }
            else if (_h < 180)
            {
                _r = 0;
                _g = _c;
                _b = _x;
            }
            else if (_h < 240)
            {
                _r = 0;
                _g = _x;
                _b = _c;
            }
            else if (_h < 300)
            {
                _r = _x;
                _g = 0;
                _b = _c;
            }
            else
            {
                _r = _c;
                _g = 0;
                _b = _x;
            }
            // Math.Round rounds midpoints to even. If s or v is above 1000, a channel can exceed
            // 255, and Color.FromArgb rejects that with ArgumentException.
            int r = (int)(Math.Round((_r + _m) *255));
            int g = (int)(Math.Round((_g + _m) * 255));
            int b = (int)(Math.Round((_b + _m) * 255));
            return Color.FromArgb(r, g, b);
        }
        /// <summary>
        /// Converts a color to hue, saturation and brightness
        /// </summary>
        /// <param name="color"></param>
        /// <returns>(h S v)</returns>
        public static (int h, int s, int v) RGBtoHSV(Color color)
        {
            double _r = ((double)color.R) / 255;
            double _g = ((double)color.G) / 255;
            double _b = ((double)color.B) / 255;
            double _cmax = Math.Max(_r, Math.Max(_g, _b));
            double _cmin = Math.Min(_r, Math.Min(_g, _b));
            double _d = _cmax - _cmin;
            double _h = 0;
            // For a grey, where all channels are equal and d is 0, the hue stays 0.
            if (_d != 0)
            {
                // The % 6 keeps the sign, so a negative result is possible here and is corrected
                // below. Magenta (255,0,255) gives (0-1)/1 % 6 = -1, so h=-60, which becomes 300.
                if (_cmax == _r)  _h = 60d * (((_g -_b) / _d) % 6);
                else if (_cmax == _g) _h = 60d * (((_b - _r) / _d) + 2);
                else _h = 60d * (((_r - _g) /  _d) + 4);
            }

            if (_h < 0)
                _h += 360;
            double _s = 0;
            // Black has cmax 0, so its saturation stays 0 instead of dividing by zero.
            if (_cmax != 0) _s = _d / _cmax;
            double _v = _cmax;

            // A hue just under 360, such as 359.7, rounds to 360.
            int h = (int)Math.Round(_h);
            int s = (int)Math.Round((_s * 100));
            int v = (int)Math.Round((_v * 100));

            return (h, s, v);
        }
    }
}
