/*
 * Builds the 2-byte payload for command 0x0103: the zone address, then 1 when the arm flag is set
 * and 0 otherwise.
 */
using dralaria.driver.perco.module.interfaces;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.api.model.v2.control
{
    internal class ZoneArm : IPercoData<IEnumerable<byte>>
    {
        private byte _address;
        private bool _arm;

        public ushort RealSize { get { return 2; } }

        public ushort Command { get { return CMND; } }

        /// <summary>
        /// Unlike the const codes elsewhere, this is a per-instance field, and Command reads it.
        /// </summary>
        internal ushort CMND = 0x0103;

        internal ZoneArm(byte address, bool arm)
        {
            _address = address;
            _arm = arm;
        }
        public IEnumerable<byte> Serialize()
        {
            return new byte[] { _address, (byte)(_arm ? 1 : 0) };
        }
    }
}
