/*
 * Converts raw readings to a temperature and a relative humidity, and derives a dew point from the
 * two. The humidity step uses the converted temperature, so ConvertTemp must run first, and
 * CalcDewpoint takes both converted values.
 */
using System;

namespace MiscLib.Misc
{
    public class SHTxx
    {
        const double SHT_D1 = -39.65;
        const double SHT_D2 = 0.01;
        const double SHT_C1 = -4.0;
        const double SHT_C2 = 0.0405;
        const double SHT_C3 = -2.8e-6;
        const double SHT_T1 = 0.01;
        const double SHT_T2 = 0.00008;

        public static double ConvertTemp(int RAW)
        {
            // For example, RAW 6465 gives -39.65 + 64.65 = 25.0.
            return (SHT_D1 + SHT_D2 * RAW);
        }

        public static double ConvertHumi(int Value, double Temperature)
        {
            double RH;
            RH = SHT_C3 * Value * Value + SHT_C2 * Value + SHT_C1;
            // The correction is zero at a temperature of 25; for example, Value 1000 at 25 gives
            // -2.8 + 40.5 - 4 = 33.7.
            double RHoffset = (Temperature - 25.0) * (SHT_T1 + SHT_T2 * Value) + RH;
            //Begrenze auf gültigen Bereich
            if (RHoffset > 100) RHoffset = 100;
            // The 0.1 floor keeps the result positive, which the Log10 in CalcDewpoint needs.
            if (RHoffset < 0.1) RHoffset = 0.1;
            return RHoffset;
        }
        /*Convert RH to dew point temperature in °C*/
        public static double CalcDewpoint(double Temp, double Humi)
        {
            // At Humi 100 the log term is 0, and the next line then returns Temp itself. The float
            // casts limit the result to single precision.
            float v1 = (float)(0.66077 + 7.5 * Temp / (237.3 + Temp) + (Math.Log10(Humi) - 2));
            float td = (float)((v1 - 0.66077) * 237.3 / (8.16077 - v1));
            return td;
        }
    }
}
