/*
 * Builds the 3-byte payload for command 0x0202, which targets an executor at a given address.
 */
using dralaria.driver.perco.module.interfaces;
using System.Collections.Generic;
using AutoMapper;

namespace dralaria.driver.perco.module.api.model.v2.control
{
    internal class UnlockExecutor : IPercoData<IEnumerable<byte>>
    {

        internal const ushort CMND = 0x0202;
        private byte _time;
        private byte _action;
        private byte _address;
        public ushort RealSize { get { return 3; } }
        internal UnlockExecutor(byte addr, byte time, byte action)
        {
            _time = time;
            _action = action;
            _address = addr;
        }

        public ushort Command
        {
            get
            {
                return CMND;
            }
        }

        public IEnumerable<byte> Serialize()
        {
            // Bytes go out as address, action, time, which is not the constructor's parameter
            // order of address, time, action.
            return new byte[] { _address, _action, _time };
        }
    }
}
