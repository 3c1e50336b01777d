/*
 * Sends an empty request for command 0x0201 and decodes socket state records from the reply. Parse
 * is lazy and recursive, and a count of 0 yields a single record.
 */
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2.system
{
    internal struct TcpState
    {
        internal ushort SocketState { get; set; }
        internal UniAddress Address { get; set; }
        internal UniAddress MacAddress { get; set; }
        internal ushort LocalPort { get; set; }
        internal ushort RemotePort { get; set; }
    }

    internal class SocketState : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0201;
        public ushort RealSize => 0x0000;

        public ushort Command => CMND;

        internal SocketState() { }

        public IEnumerable<byte> Serialize() { yield break; }

        internal static IEnumerable<TcpState> Parse(IEnumerable<byte> data, int count = 0)
        {
            // Offsets within a record: state at 0-1, MAC at 3-8, IP address at 9-12, local port at
            // 13-14 and remote port at 15-16; byte 2 is not read.
            yield return new TcpState
            {
                SocketState = data.ToIntX<ushort>(0, 2),
                MacAddress = new UniAddress(data, 3, 6),
                Address = new UniAddress(data, 9, 4),
                LocalPort = data.ToIntX<ushort>(13, 2),
                RemotePort = data.ToIntX<ushort>(15, 2)
            };
            // Each unit of count adds one more record from the following 16 bytes.
            if (count > 0) foreach (var state in Parse(data.Skip(16), count - 1)) yield return state;
        }
    }
}
