/*
 * Holds a reusable read buffer and a StringBuilder of text collected so far. It checks whether
 * that text ends with a given terminator.
 */
using System.Text;

namespace RunModule
{
    internal class ReadHelper
    {
        internal byte[] Buffer { get; private set; }
        internal StringBuilder StringData { get; private set; }
        internal ReadHelper()
        {
            // 256 * 32 gives a buffer of 8192 bytes.
            Buffer = new byte[256 * 32];
            StringData = new StringBuilder();
        }

        internal bool EndsWith(string data)
        {
            // An empty or whitespace terminator never matches. Text shorter than the terminator
            // returns false before the slice below is taken.
            if (string.IsNullOrWhiteSpace(data) || StringData.Length < data.Length)
            {
                return false;
            }
            return StringData.ToString(StringData.Length - data.Length, data.Length) == data;
        }
    }
}
