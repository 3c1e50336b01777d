/*
 * Builds the two-byte payload for command 0x0102: the reader address followed by the requested
 * mode.
 */
using System.Collections.Generic;
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2.control
{
    internal struct ChangeModeRequest
    {
        internal byte Address { get; set; }
        internal byte Mode { get; set; }
    }
    internal class ChangeReaderMode : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0102;
        private byte _address;
        private byte _newMode;

        public ushort RealSize => 0x0002;

        public ushort Command => CMND;
        internal ChangeReaderMode(ChangeModeRequest req)
        {
            _address = req.Address; _newMode = req.Mode;
        }

        internal ChangeReaderMode(byte address, byte newMode)
        {
            _address = address;
            // This constructor sends mode 2 as 0x03 and every other value unchanged; the
            // ChangeModeRequest constructor does no such mapping.
            _newMode = newMode == 2 ? (byte)0x03 : newMode;
        }

        public IEnumerable<byte> Serialize()
        {
            return new byte[] { _address, _newMode };
        }
    }
}
