/*
 * Parses text of the form address:port into an IPEndPoint. It splits on every colon, takes the
 * last piece as the port and joins all earlier pieces back into the address. This lets IPv6
 * addresses, which contain colons themselves, get through, and each parse failure is raised as a
 * FormatException.
 */
using System;
using System.Globalization;
using System.Net;

namespace MiscLib.Misc
{
    public class MiscNetwork
    {
        /// <summary>
        /// Erstellt einen IPEndpoint
        /// </summary>
        /// <param name="endPoint">String in der form: "ip:port" or "[::ip]:port"</param>
        /// <returns></returns>
        public static IPEndPoint CreateIPEndPoint(string endPoint)
        {
            string[] ep = endPoint.Split(':');
            if (ep.Length < 2) throw new FormatException("Invalid endpoint format");
            IPAddress ip;
            if (ep.Length > 2)
            {
                // Rejoining puts back the address colons; for example, "::1:80" splits into "",
                // "", "1", "80" and rejoins to address "::1" with port 80.
                if (!IPAddress.TryParse(string.Join(":", ep, 0, ep.Length - 1), out ip))
                {
                    throw new FormatException("Invalid ip-adress");
                }
            }
            else
            {
                if (!IPAddress.TryParse(ep[0], out ip))
                {
                    throw new FormatException("Invalid ip-adress");
                }
            }
            int port;
            // NumberStyles.None accepts digits only, so a sign or spaces fail here, as do values
            // beyond int range.
            if (!int.TryParse(ep[ep.Length - 1], NumberStyles.None, NumberFormatInfo.CurrentInfo, out port))
            {
                throw new FormatException("Invalid port");
            }
            // Ports outside 0 to 65535 pass TryParse but make the IPEndPoint constructor throw
            // ArgumentOutOfRangeException.
            return new IPEndPoint(ip, port);
        }
    }
}
