/*
 * Builds the 10-byte input payload for command 0x0201: address, input type, a packed flag byte,
 * three mask bytes, a packed time-type byte and three time bytes.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.api.model.v2.config.resource
{
    internal class InputConfig : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0201;
        private IInput _input;

        public ushort RealSize { get { return 10; }  }
        public ushort Command { get { return CMND; } }

        internal InputConfig(IInput input)
        {
            _input = input;
        }

        public IEnumerable<byte> Serialize()
        {
            // Flag byte: NormalState at bit 0, AcsAlarmReset at bit 1, FaAlarmReset at bit 2,
            // Direction at bit 3, and AddrExec from bit 4 up.
            var targetArg = (byte)(_input.NormalState | (_input.AcsAlarmReset << 1) | (_input.FaAlarmReset << 2) | (_input.Direction << 3) | (_input.AddrExec << 4));
            // The three time types take two bits each, at bits 0, 2 and 4.
            var typeTime = (byte)(_input.TypeTimeExtInput | (_input.TypeTimeActOutput << 2) | (_input.TypeTimeNormOutput << 4));
            return new List<byte>(10)
            {
                _input.Address,
                _input.TypeInput,
                targetArg,

                _input.MaskExtInput,
                _input.MaskActOutput,
                _input.MaskNormOutput,

                typeTime,
                _input.TimeMaskExtInput,
                _input.TimeMaskActOutput,
                _input.TimeNormOutput,
            };
        }
    }
}
