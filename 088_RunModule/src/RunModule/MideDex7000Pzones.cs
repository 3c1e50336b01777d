/*
 * Describes a MideDex7000 zone to its base class by giving its zone unit type, its command and
 * state enum types, and a state-priority table that runs up to 3 for an active zone. It also edits
 * the raw state word before use, so that a zone in alarm does not also show a fault.
 */
using dralaria.primitives.consts;
using System.Collections.Generic;

namespace RunModule
{
    internal class MideDex7000Pzones : MideDex7000DeviceChild
    {
        /// <summary>
        /// Zones report as Zone units, not as peripherals like the printer and the power supply.
        /// </summary>
        public override UnitType Type => UnitType.Zone;

        internal MideDex7000Pzones(DRAREREX.Misc.Msg prms) : base(prms)
        {
        }

        protected override System.Type commandsEnum
        {
            get
            {
                return typeof(CommandEnumPzone);
            }
        }

        protected override System.Type statesEnum
        {
            get
            {
                return typeof(StateEnumPzone);
            }
        }

        protected override IReadOnlyDictionary<string, int> statesPrioritySync
        {
            get
            {
                return _prioritySync;
            }
        }

        /// <summary>
        /// Changes the caller's state word in place through ref: if bit 4 is set, bit 3 is cleared,
        /// and otherwise the word is left as it was. For example, 0x0018 becomes 0x0010, while
        /// 0x0008 stays 0x0008.
        /// </summary>
        protected override void prepareStateData(ref ushort response)
        {
            const byte ACTIVE_ALARM = 4;
            const byte ACTIVE_FAULT = 3;
            if (((response >> ACTIVE_ALARM) & 1) == 1)
            {
                // The mask ~(1u << 3) is the uint 0xFFFFFFF7, and it needs unchecked to be
                // narrowed to the ushort 0xFFF7, because a constant out of range would not compile
                // without it.
                response &= unchecked((ushort)~(1u << ACTIVE_FAULT));
            }
        }

        /// <summary>
        /// 0 устройство доступно
        /// 1 не синхронизирующиеся состояния
        /// 2 задержка
        /// 3 Активность
        /// </summary>
        private static readonly IReadOnlyDictionary<string, int> _prioritySync = new Dictionary<string, int>()
        {
            ["ARM"] = 0,
            [StateEnumPzone.PZONE_IS_DISABLED.ToString()] = 1,
            [StateEnumPzone.PZONE_IS_INHIBITED.ToString()] = 1,
            [StateEnumPzone.PZONE_IS_DELAYED.ToString()] = 2,
            [StateEnumPzone.PZONE_IS_ACTIVE.ToString()] = 3,
        };
    }
}
