/*
 * Builds the 2-byte payload for command 0x0602: the target address, then 1 when AlarmActive is
 * true and 0 otherwise. As a struct with no constructor, both properties default to 0 and false.
 */
using dralaria.driver.perco.module.interfaces;
using System.Collections.Generic;
using AutoMapper;

namespace dralaria.driver.perco.module.api.model.v2.control
{
    internal struct ControlAcsAlarm : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0602;

        internal byte Address { get; set; }
        internal bool AlarmActive { get; set; }

        public IEnumerable<byte> Serialize()
        {
            return new byte[] { Address, (byte)(AlarmActive?1:0)};
        }
        public ushort RealSize { get { return 2; } }
        public ushort Command { get { return CMND; } }
    }
}
