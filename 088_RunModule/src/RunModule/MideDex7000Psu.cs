/*
 * Describes a MideDex7000 power supply to its base class by giving its peripheral unit type, the
 * power supply command and state enum types, and a static table that ranks state names for
 * synchronisation. The table is keyed by enum member names plus the literal "ARM", and all
 * instances share it.
 */
using dralaria.primitives.consts;
using System.Collections.Generic;

namespace RunModule
{
    internal class MideDex7000Psu : MideDex7000DeviceChild
    {
        public override UnitType Type => UnitType.Peripheral;

        /// <summary>
        /// The message goes to the base constructor unchanged.
        /// </summary>
        internal MideDex7000Psu(DRAREREX.Misc.Msg prms) : base(prms)
        {
        }

        protected override System.Type commandsEnum
        {
            get
            {
                // The power supply has its own command enum, separate from those of the printer
                // and the zones.
                return typeof(CommandEnumPsu);
            }
        }

        protected override System.Type statesEnum
        {
            get
            {
                // State names come from StateEnumPsu, and the keys of the priority table must
                // match them.
                return typeof(StateEnumPsu);
            }
        }

        protected override IReadOnlyDictionary<string, int> statesPrioritySync
        {
            get
            {
                // Thirteen states share rank 1, NO_CONNECTION_TO_PSU among them, and
                // PSU_FAULT_IS_DISABLED alone has rank 2; unlike the printer table, no state here
                // has rank 3.
                return _prioritySync;
            }
        }

        /// <summary>
        /// 0 устройство доступно
        /// 1 не синхронизирующиеся состояния
        /// 2 отключения устройства
        /// </summary>
        private static readonly IReadOnlyDictionary<string, int> _prioritySync = new Dictionary<string, int>()
        {
            ["ARM"] = 0,
            [StateEnumPsu.PSU_HAS_FAULT.ToString()] = 1,
            [StateEnumPsu.MAINS_POWER_FAIL.ToString()] = 1,
            [StateEnumPsu.FAIL_28V_POWER.ToString()] = 1,
            [StateEnumPsu.FAIL_24V_POWER.ToString()] = 1,
            [StateEnumPsu.USER_POWER_FAIL.ToString()] = 1,
            [StateEnumPsu.BATTERY_LOW.ToString()] = 1,
            [StateEnumPsu.BATTERY_FAILURE.ToString()] = 1,
            [StateEnumPsu.BATTERY_REMOVED.ToString()] = 1,
            [StateEnumPsu.BATTERY_OVERHEAT.ToString()] = 1,
            [StateEnumPsu.EARTH_FAILURE.ToString()] = 1,
            [StateEnumPsu.MCU_FIRMWARE_CRC_FAILURE.ToString()] = 1,
            [StateEnumPsu.MCU_HAS_RESTARTED.ToString()] = 1,
            [StateEnumPsu.NO_CONNECTION_TO_PSU.ToString()] = 1,
            [StateEnumPsu.PSU_FAULT_IS_DISABLED.ToString()] = 2,
        };
    }
}
