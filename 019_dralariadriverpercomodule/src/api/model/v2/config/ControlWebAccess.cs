/*
 * Builds the one-byte payload for command 0x2301, which sets whether the device's web interface is
 * allowed.
 */
using dralaria.driver.perco.module.interfaces;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.api.model.v2.config
{
    internal struct ControlWebAccess : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x2301;
        internal bool AllowWebInterface { get; set; }

        internal ControlWebAccess(bool isEnabled) : this()
        {
            AllowWebInterface = isEnabled;
        }

        public IEnumerable<byte> Serialize()
        {
            // The flag is sent inverted: true (allowed) goes out as 0 and false as 1.
            yield return (byte)(AllowWebInterface ? 0 : 1);
        }
        public ushort RealSize { get { return 1; } }
        public ushort Command { get { return CMND; } }
    }
}
