/*
 * Builds the 3-byte payload for command 0x0302 from Address, ControlType and Time, sent unchanged;
 * the struct is public, but its values can only be set from this assembly.
 */
using dralaria.driver.perco.module.interfaces;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.api.model.v2.control
{
    public struct ControlOutput : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0302;

        public ushort RealSize { get { return 3; } }

        public ushort Command { get { return CMND; } }

        internal byte Address { get; set; }
        internal byte ControlType { get; set; }
        internal byte Time { get; set; }

        public IEnumerable<byte> Serialize()
        {
            return new byte[] { Address, ControlType, Time};
        }
    }
}
