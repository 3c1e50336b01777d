/*
 * Builds the 9-byte output payload for command 0x0301 from an IOutput: address, type, normal
 * state, program number, work time, two zero bytes and the 16-bit mask.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using System;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.api.model.v2.config.resource
{
    internal class OutputConfig : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0301;
        private IOutput _output;

        public ushort RealSize { get { return 9; }  }
        public ushort Command { get { return CMND; } }

        internal OutputConfig(IOutput output)
        {
            _output = output;
        }

        public IEnumerable<byte> Serialize()
        {
            // The mask goes low byte first, e.g. 0x1234 is sent as 0x34 then 0x12; bits above 16
            // are dropped.
            return new List<byte>()
            {
                _output.Address,
                _output.Type,
                _output.NormalState,
                _output.ProgNum,
                _output.WorkTime,
                0x00,
                0x00,
                (byte)(_output.Mask & 0x00FF),
                (byte)((_output.Mask & 0xFF00)>>8),
            };
        }
    }
}
