/*
 * Describes a MideDex7000 printer to its base class by giving the unit type, the printer command
 * and state enum types, and a static table that ranks state names for synchronisation. The table
 * is keyed by enum member names plus the literal "ARM", and it is shared by every printer
 * instance.
 */
using dralaria.primitives.consts;
using System.Collections.Generic;

namespace RunModule
{
    /// <summary>
    /// Printer child of a MideDex7000 panel; state names and commands come from the printer enums,
    /// and sync ranks are looked up by state name.
    /// </summary>
    internal class MideDex7000Printer : MideDex7000DeviceChild
    {
        /// <summary>
        /// Printers report as peripherals, like the power supply child; only the zone child reports
        /// UnitType.Zone.
        /// </summary>
        public override UnitType Type => UnitType.Peripheral;

        /// <summary>
        /// The message goes to the base constructor unchanged, and the printer adds no setup of its
        /// own.
        /// </summary>
        internal MideDex7000Printer(DRAREREX.Misc.Msg prms) : base(prms)
        {
        }

        protected override System.Type commandsEnum
        {
            get
            {
                // Hands over the enum type itself, not a member of it.
                return typeof(CommandEnumPrinter);
            }
        }

        protected override System.Type statesEnum
        {
            get
            {
                return typeof(StateEnumPrinter);
            }
        }

        protected override IReadOnlyDictionary<string, int> statesPrioritySync
        {
            get
            {
                // Ranks run from 0 for "ARM" through 1 for eight fault states and 2 for
                // PRINTER_FAULT_IS_DISABLED up to 3 for PRINTER_IS_DISCONNECTED, which is the only
                // rank-3 entry; a state name outside the table has no rank here.
                return _prioritySync;
            }
        }

        /// <summary>
        /// 0 устройство доступно,
        /// 1 не синхронизирующиеся состояния
        /// 2 отключения устройства
        /// 3 обрыв связи
        /// </summary>
        private static readonly IReadOnlyDictionary<string, int> _prioritySync = new Dictionary<string, int>()
        {
            ["ARM"] = 0,
            [StateEnumPrinter.END_OF_PAPER.ToString()] = 1,
            [StateEnumPrinter.CUTTER_ERROR_PAPER_STUCK.ToString()] = 1,
            [StateEnumPrinter.PRINTER_OFFLINE_PAUSED.ToString()] = 1,
            [StateEnumPrinter.TEMPERATURE_LOW_OR_HIGH.ToString()] = 1,
            [StateEnumPrinter.POWER_LOW_OR_HIGH.ToString()] = 1,
            [StateEnumPrinter.HEADUP_THICK_PAPER.ToString()] = 1,
            [StateEnumPrinter.HOLE_MARK_DETECTION_ERROR.ToString()] = 1,
            [StateEnumPrinter.PRINTER_HAS_FAULT.ToString()] = 1,
            [StateEnumPrinter.PRINTER_FAULT_IS_DISABLED.ToString()] = 2,
            [StateEnumPrinter.PRINTER_IS_DISCONNECTED.ToString()] = 3,
        };
    }
}
