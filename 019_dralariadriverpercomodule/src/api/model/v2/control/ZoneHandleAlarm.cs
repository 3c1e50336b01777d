/*
 * Builds the one-byte payload for command 0x0203, which carries only a zone address; the command
 * code is a per-instance field that Command reads.
 */
using dralaria.driver.perco.module.interfaces;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.api.model.v2.control
{
    internal class ZoneHandleAlarm : IPercoData<IEnumerable<byte>>
    {
        private byte _address;

        public ushort RealSize { get { return 1; } }

        public ushort Command { get { return CMND; } }

        internal ushort CMND = 0x0203;

        internal ZoneHandleAlarm(byte address)
        {
            _address = address;
        }
        public IEnumerable<byte> Serialize()
        {
            return new byte[] { _address};
        }
    }
}
