/*
 * Frames an IPercoData payload for sending and reads command codes from received bytes. Serialize
 * writes the two-byte CALL marker. When SessionID is nonzero, a session header follows: the
 * scrambled session, command, padded size, real size and six zero bytes. Otherwise only the
 * command follows. The payload and zero padding up to DataSize come last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2
{
    public class PercoPacket
    {
        private const ushort CALL = 0xF1;
        private const ushort RESPONSE = 0xF2;

        internal IPEndPoint EndPoint { get; private set; }
        internal IPercoData<IEnumerable<byte>> Data { get; private set; }
        internal ushort Command => Data.Command;
        internal ushort SessionID { get; private set; }
        /// <summary>
        /// Rounds up to the next multiple of 16 and adds a whole block on an exact multiple:
        /// RealSize 2 gives 16, RealSize 16 gives 32.
        /// </summary>
        internal ushort DataSize => (ushort)(16 * (Data.RealSize / 16 + 1));
        internal ushort RealSize => Data.RealSize;
        internal PercoPacket(IPercoData<IEnumerable<byte>> data)
        {
            Data = data;
        }

        internal PercoPacket(ushort sessionID, IPercoData<IEnumerable<byte>> data)
        {
            (SessionID, Data) = (sessionID, data);
        }

        internal IEnumerable<byte> Serialize()
        {
            var res = new List<byte>(BitConverter.GetBytes(CALL));
            if (SessionID > 0)
            {
                // Addition binds tighter than XOR, so the session is XORed with the byte-swapped
                // command: command 0x0102 becomes 0x0201, and session 0x1234 yields 0x1035.
                var scs = SessionID ^ ((Command & 0xFF) << 8) + ((Command & 0xFF00) >> 8);
                // Shift binds tighter than OR, so this int carries the scrambled value in its low
                // 16 bits and the command in its high 16 bits, written as four bytes.
                res.AddRange(BitConverter.GetBytes(scs | Command << 16));
                res.AddRange(BitConverter.GetBytes(DataSize));
                res.AddRange(BitConverter.GetBytes(RealSize));
                res.AddRange(Enumerable.Repeat<byte>(0x00, 6));
            }
            else
            {
                res.AddRange(BitConverter.GetBytes(Command));
            }
            res.AddRange(Data.Serialize());
            res.AddRange(Enumerable.Repeat<byte>(0x00, DataSize - RealSize));
            return res;
        }

        /// <summary>
        /// Offset 2 is where the command sits after the marker in the sessionless layout; GetCmnd's
        /// offset 4 matches the session layout.
        /// </summary>
        internal static ushort GetUtilsCmnd(IEnumerable<byte> rawData) => rawData.ToIntX<ushort>(2, 2);
        internal static ushort GetCmnd(IEnumerable<byte> rawData) => rawData.ToIntX<ushort>(4, 2);
    }
}
