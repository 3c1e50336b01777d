/*
 * Wraps a single format byte as the one-byte payload for command 0x1B01; the byte is sent
 * unchanged, with no range check.
 */
using dralaria.driver.perco.module.interfaces;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.api.model.v2.config
{
    internal class FormatCard : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x1B01;

        private byte _format;

        public ushort RealSize { get { return 1; } }

        public ushort Command { get { return CMND; } }

        internal FormatCard(byte format)
        {
            _format = format;
        }
        public IEnumerable<byte> Serialize()
        {
            return new byte[] { _format};
        }
    }
}
