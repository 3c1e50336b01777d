/*
 * Empty request payload for command 0x0304; with RealSize 0, PercoPacket still pads it to one
 * 16-byte block.
 */
using System;
using System.Collections.Generic;
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2.journal
{
    internal class StateData : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0304;

        public ushort RealSize => 0x0000;

        public ushort Command => CMND;

        public IEnumerable<byte> Serialize() => Array.Empty<byte>();
    }
}
