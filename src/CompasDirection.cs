/*
 * Maps a bearing in degrees to one of sixteen compass points and to a short text label for that
 * point. ShortDirection_ToString is the public entry point. It passes the degree to
 * AssignDirection, which normalizes it and tests it against a chain of 22.5-degree sectors through
 * FallsBetween. The resulting enum value is then switched into an abbreviation. No state is kept
 * between calls.
 */
namespace MiscLib
{
    public class CompasDirection
    {

        /// <summary>
        /// Both ends are inclusive, so a value exactly on a boundary matches whichever of the two
        /// neighbouring sectors comes first in AssignDirection's chain. Any comparison with NaN is
        /// false, so NaN never falls between.
        /// </summary>
        private static bool FallsBetween(double val, double min, double max)
        {
            if (min <= val & val <= max)
                return true;
            else
                return false;
        }

        private static CardinalDirectionEnum AssignDirection(double degree)
        {
            // Brings inputs from -360 upward into [0, 360). For example, 725 gives 1085 % 360 = 5,
            // and -90 gives 270. Below -360 the C# remainder keeps the dividend's sign, stays
            // negative, and matches no sector.
            degree = (degree + 360) % 360;
            // North needs two ranges because it straddles 0. Each sector is 22.5 degrees centred
            // on its point, and the first match wins, so 11.25 gives North and 33.75 gives
            // North_North_East. Example: 30 lies in 11.25..33.75 and gives North_North_East.
            if (FallsBetween(degree, 348.75d , 360d)) return CardinalDirectionEnum.North;
            else if (FallsBetween(degree, 0d, 11.25)) return CardinalDirectionEnum.North;
            else if (FallsBetween(degree, 11.25, 33.75)) return CardinalDirectionEnum.North_North_East;
            else if (FallsBetween(degree, 33.75, 56.25)) return CardinalDirectionEnum.North_East;
            else if (FallsBetween(degree, 56.25, 78.75)) return CardinalDirectionEnum.East_North_East;
            else if (FallsBetween(degree, 78.75, 101.25)) return CardinalDirectionEnum.East;
            else if (FallsBetween(degree, 101.25, 123.75)) return CardinalDirectionEnum.East_South_East;
            else if (FallsBetween(degree, 123.75, 146.25)) return CardinalDirectionEnum.South_East;
            else if (FallsBetween(degree, 146.25, 168.75)) return CardinalDirectionEnum.South_South_East;
            else if (FallsBetween(degree, 168.75, 191.25)) return CardinalDirectionEnum.South;
            else if (FallsBetween(degree, 191.25, 213.75)) return CardinalDirectionEnum.South_South_West;
            else if (FallsBetween(degree, 213.75, 236.25)) return CardinalDirectionEnum.South_West;
            else if (FallsBetween(degree, 236.25, 258.75)) return CardinalDirectionEnum.West_South_West;
            else if (FallsBetween(degree, 258.75, 281.25)) return CardinalDirectionEnum.West;
            else if (FallsBetween(degree, 281.25, 303.75)) return CardinalDirectionEnum.West_North_West;
            else if (FallsBetween(degree, 303.75, 326.25)) return CardinalDirectionEnum.North_West;
            else if (FallsBetween(degree, 326.25, 348.75)) return CardinalDirectionEnum.North_North_West;
            // Reached for NaN, and for inputs below -360 whose remainder is still negative.
            return CardinalDirectionEnum.Unknown;
        }

        public static string ShortDirection_ToString(double Degree)
        {
            CardinalDirectionEnum Dir = AssignDirection(Degree);
            // The Unknown sector becomes "?". The default branch only catches a value outside the
            // enum.
            switch (Dir) {
                case CardinalDirectionEnum.East:
                    return "E";
                case CardinalDirectionEnum.East_North_East:
                    return "ENE";
                case CardinalDirectionEnum.East_South_East:
                    return "ESE";
                case CardinalDirectionEnum.North:
                    return "N";
                case CardinalDirectionEnum.North_East:
                    return "NE";
                case CardinalDirectionEnum.North_North_East:
                    return "NNE";
                case CardinalDirectionEnum.North_North_West:
                    return "NNW";
                case CardinalDirectionEnum.North_West:
                    return "NW";
                case CardinalDirectionEnum.South:
                    return "S";
                case CardinalDirectionEnum.South_East:
                    return "SE";
                case CardinalDirectionEnum.South_South_East:
                    return "SSE";
                case CardinalDirectionEnum.South_South_West:
                    return "SSW";
                case CardinalDirectionEnum.South_West:
                    return "SW";
                case CardinalDirectionEnum.West:
                    return "W";
                case CardinalDirectionEnum.West_North_West:
                    return "WNW";
                case CardinalDirectionEnum.West_South_West:
                    return "WSW";
                case CardinalDirectionEnum.Unknown:
                    return "?";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Members run clockwise from North in 22.5-degree steps, with Unknown last as the marker
        /// for a degree that matched no sector.
        /// </summary>
        public enum CardinalDirectionEnum
        {
            North,
            North_North_East,
            North_East,
            East_North_East,
            East,
            East_South_East,
            South_East,
            South_South_East,
            South,
            South_South_West,
            South_West,
            West_South_West,
            West,
            West_North_West,
            North_West,
            North_North_West,
            Unknown
        }
    }
}
