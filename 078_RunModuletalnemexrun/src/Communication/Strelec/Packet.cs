using RunModule.talnemex_run.Utils;
using System.Collections.Generic;
using System.Text;

namespace RunModule.talnemex_run.Communication.Strelec
{
    /// <summary>
    /// Command byte and data bytes. Data is only readable from outside, but its list contents can
    /// still be changed.
    /// </summary>
    internal class Packet
    {
        /// <summary>
        /// Gets or sets packet command.
        /// </summary>
        internal byte Command { get; set; }
        /// <summary>
        /// Gets list of bytes - data packet.
        /// </summary>
        internal List<byte> Data { get; private set; }
        /// <summary>
        /// Creates into the new instance of the Packet class.
        /// </summary>
        public Packet()
        {
            Command = 0x00;
            Data = new List<byte>();
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("[");
            sb.AppendFormat("[Command:0x{0:X2} ", Command);
            // Both values print as two-digit hex for logging.
            sb.AppendFormat("Data:{0}", Data.EnumerableToString("0x{0:X2}"));
            sb.Append("]");
            return sb.ToString();
        }
    }
}
