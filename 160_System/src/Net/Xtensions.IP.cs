/*
 * Extension helpers for IP addresses and endpoints: copying them, parsing them from text, and
 * turning an endpoint into an HTTP URI.
 */
using System.Globalization;

namespace System.Net
{
    public static partial class Xtensions
    {
        public static IPAddress Clone(this IPAddress @this) => new IPAddress(@this.GetAddressBytes());

        public static IPAddress ToIPAddress(this string @this) => IPAddress.Parse(@this);

        public static bool IsLoopback(this IPAddress @this) => IPAddress.IsLoopback(@this);

        public static IPEndPoint Clone(this IPEndPoint @this) => new IPEndPoint(@this.Address, @this.Port);

        public static IPEndPoint ToIPEndPoint(this string @this)
        {
            // The last colon-separated chunk is the port and everything before it is the address,
            // so IPv6 text survives: "::1:8080" splits into "", "", "1", "8080", the first three
            // rejoin as "::1", and the port is 8080.
            string[] chunks = @this.Split(':');
            if (chunks.Length < 2) throw new FormatException("invalid endpoint format");
            IPAddress ip;
            if (chunks.Length > 2)
            {
                string[] ipChunks = new string[chunks.Length - 1];
                Array.Copy(chunks, ipChunks, ipChunks.Length);
                if (!IPAddress.TryParse(string.Join(":", ipChunks), out ip)) throw new FormatException("invalid address");
            }
            else if (!IPAddress.TryParse(chunks[0], out ip)) throw new FormatException("invalid address");
            // NumberStyles.None accepts digits only, so a sign or space fails; a number above
            // 65535 passes here but the IPEndPoint constructor throws.
            if (!int.TryParse(chunks[chunks.Length - 1], NumberStyles.None, NumberFormatInfo.CurrentInfo, out int port)) throw new FormatException("invalid port");
            return new IPEndPoint(ip, port);
        }

        public static Uri ToHttpUri(this IPEndPoint @this) => new UriBuilder(Uri.UriSchemeHttp, @this.Address.ToString(), @this.Port).Uri;
    }
}
