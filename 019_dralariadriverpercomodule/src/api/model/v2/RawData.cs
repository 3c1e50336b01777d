/*
 * Decodes received frames with the same 16-byte header that PercoPacket writes: command at offset
 * 4, padded length at offset 6, real length at offset 8 and payload from offset 16. Parse walks a
 * buffer of consecutive frames, pairing each frame's raw bytes with its RawData. ParseOne decodes
 * only the first frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2
{
    public class RawData : IPercoData<IEnumerable<byte>>
    {
        public ushort RealSize { get; private set; }
        public ushort Command { get; private set; }
        /// <summary>
        /// First payload byte, or 0 when the payload is empty.
        /// </summary>
        internal int Error => _data.FirstOrDefault();

        private IEnumerable<byte> _data;
        internal RawData(IEnumerable<byte> data)
        {
            Command = data.ToIntX<ushort>(4, 2);
            RealSize = data.ToIntX<ushort>(8, 2);
            _data = data.Skip(16);
        }

        public IEnumerable<byte> Serialize() => _data;

        internal static IEnumerable<Tuple<IEnumerable<byte>, RawData>> Parse(IEnumerable<byte> rawData)
        {
            int start = 0;
            int lenght = 16;
            var lst = new List<Tuple<IEnumerable<byte>, RawData>>();
            do
            {
                // Each frame spans 16 header bytes plus its padded length, so two frames of length
                // 16 start at 0 and 32; a zero length ends the walk.
                lenght = rawData.ToIntX<ushort>(start + 6, 2);
                if (lenght == 0) break;
                var data = rawData.Skip(start).Take(lenght + 16);
                lst.Add(Tuple.Create(data, new RawData(data)));
                start += 16 + lenght;
            } while (lenght != 0);
            return lst;
        }

        internal static RawData ParseOne(IEnumerable<byte> rawData)
        {
            var lenght = rawData.ToIntX<ushort>(6, 2);
            if (lenght == 0) return new RawData(new byte[0]);
            var data = rawData.Take(lenght + 16);
            return new RawData(data);
        }

        public override string ToString()=>$"Lenght ({RealSize}) Command 0x{Command.ToString("X")}";
    }
}
