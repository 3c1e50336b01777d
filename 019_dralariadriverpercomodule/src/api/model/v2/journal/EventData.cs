/*
 * Requests journal records with a one-byte zero payload under a command chosen by the caller, and
 * decodes the records that come back. Parse reads records back to back. Each record has a 2-byte
 * type, a 5-byte packed time, a flag byte and zero to three 8-byte extension words.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2.journal
{
    internal class EventData : IPercoData<IEnumerable<byte>>
    {
        internal const ushort REG_JOURNAL = 0x0104;
        internal const ushort MON_JOURNAL = 0x0204;

        public ushort RealSize => 0x0001;
        public ushort Command { get; private set; }
        internal EventData(ushort cmnd) { Command = cmnd; }
        public IEnumerable<byte> Serialize() => new byte[1];
        internal static IEnumerable<Event> Parse(IEnumerable<byte> rawData, int lenght, string evSource)
        {
            var res = new List<Event>();
            int pos = 0;
            do
            {
                var eventType = rawData.ToIntX<ushort>(pos, 2, true);
                // The top two bits of the type count the extension words: 0x8012 gives 2, so that
                // record spans 8 + 16 = 24 bytes.
                var size = (eventType & 0xC000) >> 14;
                var packedTime = rawData.ToIntX<ulong>(pos + 2, 5, true);
                // Packed fields: year offset from 2000 in bits 7-13, month in 14-17, day in 18-22,
                // hour in 23-27, minute in 28-33 and second in 34-39.
                var time = new DateTime((int)(2000 + ((packedTime >> 7) & 0x7F)),
                    (int)((packedTime >> 14) & 0x0F),
                    (int)((packedTime >> 18) & 0x1F),
                    (int)((packedTime >> 23) & 0x1F),
                    (int)((packedTime >> 28) & 0x3F),
                    (int)((packedTime >> 34) & 0x3F));
                var descr = new List<ulong>();
                for (int i = 0; i < size; i++)
                {
                    descr.Add(rawData.ToIntX<ulong>(pos + 8 + i * 8, 8));
                }
                // In the flag byte, bit 0x40 marks an alarm and the low four bits give the
                // resource number.
                res.Add(new Event((rawData.Skip(7 + pos).First() & 0x40) != 0, 
                    eventType,
                    time, 
                    rawData.Skip(7 + pos).First() & 0x0F,
                    descr,
                    evSource
                    ));
                pos += 8 + size * 8;
            } while (pos < lenght);
            return res;
        }
    }
}
