/*
 * Builds the 24-byte area payload for command 0x0601: twelve 2-byte entries holding each reader's
 * RegionIn in fixed slot order, with 00 00 for slots that have no reader.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace dralaria.driver.perco.module.api.model.v2.config.resource
{
    internal class AreaConfig : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0601;
        private readonly IEnumerable<IReader> _readers;

        public ushort RealSize { get { return 24; } }
        public ushort Command { get { return CMND; } }

        internal AreaConfig(IEnumerable<IReader> readers)
        {
            _readers = readers;
        }
        public IEnumerable<byte> Serialize()
        {
            var result = new List<byte>();
            for (int i = 1; i < 13; i++)
            {
                // Slots 1 to 4 map to addresses 1 to 4 and slots 5 to 12 map to addresses 9 to 16,
                // e.g. slot 5 looks up address 9.
                var addr = (i < 5) ? i : i + 0x04;
                //Если считыватель есть, значит записуем
                var reader = _readers.FirstOrDefault(x => x.Address == addr);
                if (reader != null)
                    result.AddRange(BitConverter.GetBytes(reader.RegionIn));
                else
                    result.AddRange(new byte[2] { 0x00, 0x00 });
            }

            return result;
        }
    }
}
