/*
 * Builds the two-byte request for command 0x0305: a configuration section type followed by an
 * address that defaults to 1. The byte constants are the section types a caller passes, so
 * ReadConfig(READER, 2) serializes to 0x06 0x02.
 */
using System;
using System.Collections.Generic;
using dralaria.driver.perco.module.interfaces;

namespace dralaria.driver.perco.module.api.model.v2.system
{
    internal class ReadConfig : IPercoData<IEnumerable<byte>>
    {
        internal const byte EXECUTOR = 0x05;
        internal const byte READER = 0x06;
        internal const byte INPUT = 0x03;
        internal const byte OUTPUT = 0x04;
        internal const byte CARD_COUNT = 0x14;
        internal const byte TRAIN = 0x11;
        internal const byte ZONE = 0x12;
        internal const byte IP_PARAMS = 0x02;
        internal const byte VERSION_FIRMWARE = 0x20;
        internal const byte VERSION_HARDWARE = 0x21;

        internal const ushort CMND = 0x0305;

        private Tuple<byte, byte> _typeAddr;

        public ushort RealSize => 2;

        public ushort Command => CMND;

        internal ReadConfig(byte type, byte addr = 0x01)
        {
            _typeAddr = Tuple.Create(type, addr);
        }
        public IEnumerable<byte> Serialize()
        {
            return new byte[] { _typeAddr.Item1, _typeAddr.Item2 };
        }
    }
}
