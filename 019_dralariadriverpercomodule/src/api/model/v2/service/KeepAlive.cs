/*
 * Single zero-byte payload for command 0x0108.
 */
using System;
using System.Collections.Generic;
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2.service
{
    internal struct KeepAlive : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0108;
        /// <summary>
        /// Taken from the low 16 bits of Environment.TickCount and recomputed on every read.
        /// </summary>
        public ushort SessionID => (ushort)(Environment.TickCount & 0xFFFF);

        public ushort DataSize => 0x0001;

        public ushort RealSize => 0x0001;

        public ushort Command => CMND;

        public IEnumerable<byte> Serialize()
        {
            return new byte[1];
        }
    }
}
