/*
 * Pairs an ITrain with command 0x1501 and a declared size of 5 bytes; Serialize always throws
 * NotSupportedException, so this type yields no payload bytes.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using System;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.api.model.v2.config.resource
{
    internal class TrainConfig : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x1501;
        private ITrain _train;

        public ushort RealSize { get { return 0x05; } }
        public ushort Command { get { return CMND; } }
        internal TrainConfig(ITrain train)
        {
            _train = train;
        }

        public IEnumerable<byte> Serialize()
        {
            throw new NotSupportedException();
        }
    }

}
