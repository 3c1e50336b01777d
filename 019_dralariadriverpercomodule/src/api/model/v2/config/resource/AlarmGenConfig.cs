/*
 * Builds the 9-byte alarm generator payload for command 0x0701: the address, two zero bytes, three
 * bytes each packing four 2-bit alarm settings, then HeldDoor, TamperOn and a zero byte.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.interfaces.resource;
using System;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.api.model.v2.config.resource
{
    internal class AlarmGenConfig : IPercoData<IEnumerable<byte>>
    {
        internal const ushort CMND = 0x0701;
        private IAlarmGen _alarmGen;

        public ushort RealSize { get { return 9; }  }
        public ushort Command { get { return CMND; } }

        internal AlarmGenConfig(IAlarmGen alarmGen)
        {
            _alarmGen = alarmGen;
        }

        public IEnumerable<byte> Serialize()
        {
            var result = new List<byte>();
            result.Add(_alarmGen.Address);
            result.AddRange(new byte[2] { 0x00, 0x00 });

            result.Add(getAlarmMask(Tuple.Create(_alarmGen.NotInList, _alarmGen.Blocked, _alarmGen.InStopList, _alarmGen.Expired)));
            result.Add(getAlarmMask(Tuple.Create(_alarmGen.TimeViolation, _alarmGen.PlaceViolation, _alarmGen.AccessViolation, _alarmGen.CommViolation)));
            // In this third mask, the second and fourth fields are always 0.
            result.Add(getAlarmMask(Tuple.Create(_alarmGen.AlarmControl, (byte)0x00, _alarmGen.AlarmClosed, (byte)0x00)));
            result.Add(_alarmGen.HeldDoor);
            result.Add(_alarmGen.TamperOn);
            result.Add(0x00);
            return result;
        }
        /// <summary>
        /// Places the four values at bits 0, 2, 4 and 6, e.g. (1, 2, 0, 3) gives 0x01 | 0x08 | 0x00
        /// | 0xC0 = 0xC9; a value above 3 overlaps the next field.
        /// </summary>
        private static byte getAlarmMask(Tuple<byte, byte, byte, byte> values)
        {
            byte result = values.Item1;
            result |= (byte)(values.Item2 << 2);
            result |= (byte)(values.Item3 << 4);
            result |= (byte)(values.Item4 << 6);
            return result;
        }
    }
}
