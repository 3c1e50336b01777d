/*
 * Each class here fits one kind of panel unit to the shared status-word handling in
 * MideDex7000DeviceChild. It does this by naming the unit's command enum, its state enum, its unit
 * type, and a map that ranks state names for GetHighestPriorityStates. The base class turns a
 * 16-bit status word into state names through the state enum. Azones also clears one bit before
 * that decode, and BioDevices and LoopDevices add names read from multi-bit fields of the word.
 * Every map ranks "ARM" at 0, the state the base class reports when no other state is set.
 */
using dralaria.primitives.consts;
using DRAREREX.Misc;
using System;
using System.Collections.Generic;

namespace RunModule
{
    /// <summary>
    /// Zone unit whose status word loses bit 3 before decoding whenever bit 6 or bit 4 is set.
    /// </summary>
    internal class MideDex7000Azones: MideDex7000DeviceChild
    {

        /// <summary>
        /// Ranks state names for GetHighestPriorityStates in OnSetState; disabled and inhibited
        /// share rank 1.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, int> _prioritySync = new Dictionary<string, Int32>
        {
            { "ARM",0 },
            {StateEnumAzone.AZONE_IS_DISABLED.ToString(),1 },
            {StateEnumAzone.AZONE_IS_INHIBITED.ToString(),1 },
            {StateEnumAzone.AZONE_IS_SUPPRESSED.ToString(),2 },
            {StateEnumAzone.AZONE_IS_DELAYED.ToString(),3 },
            {StateEnumAzone.AZONE_IS_ACTIVE.ToString(),4 },
            {StateEnumAzone.AZONE_IS_ACTIVE_IN_WARNING_MODE.ToString(),5 },
        };
        /// <summary>
        /// Every class here returns DEVICE except the LED board, which returns Peripheral.
        /// </summary>
        public override UnitType Type => UnitType.DEVICE;

        internal MideDex7000Azones(Msg prms) : base(prms) { }

        /// <summary>
        /// commandsEnum names the enum whose member names onMessage accepts as actions and whose
        /// numeric values it sends to the panel; statesEnum is the enum that setByte decodes the
        /// word with.
        /// </summary>
        protected override Type commandsEnum { get { return typeof(CommandEnumAzone); } }

        protected override Type statesEnum { get { return typeof(StateEnumAzone); } }

        protected override IReadOnlyDictionary<string, int> statesPrioritySync => _prioritySync;

        /// <summary>
        /// Runs first in setByte, before masking, so the cleared bit never reaches the state
        /// decode; only setByte's copy changes, and SetByte still stores the raw word for change
        /// detection. Example: 0x0058 has bits 6, 4 and 3 set, bit 6 matches, and 0x0058 &amp;
        /// ~0x08 gives 0x0050. A word such as 0x0008 keeps bit 3 because neither test bit is set.
        /// </summary>
        protected override void prepareStateData(ref ushort response)
        {
          if (((response >> 6) & 0x01) == 0x01 || ((response >> 4) & 0x01) == 1)
			{
            response = (ushort)(response & ~0x08);
			}
        }
    }
    internal class MideDex7000BioDevices : MideDex7000DeviceChild
    {
        /// <summary>
        /// Besides the plain state names, ranks the input, output and fault names that
        /// applyCustomStateBits adds, so those derived names also take part in the priority choice.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, int> _prioritySync = new Dictionary<string, Int32>
        {
            { "ARM",0 },
            {StateEnumBioDevicesOutput.FAD.ToString(), 1},
            {StateEnumBioDevicesOutput.FPE.ToString(), 1},
            {StateEnumBioDevicesOutput.FBRE.ToString(), 1},
            {StateEnumBioDevicesOutput.FWRE.ToString(), 1},
            {StateEnumBioDevicesOutput.GENERAL_OUTPUT.ToString(), 1},
            {StateEnumBioDevices.BIODEV_IS_INPUT_DEVICE.ToString(), 1},
            {StateEnumBioDevicesInput.FIRE_INDICATION.ToString(), 2},
            {StateEnumBioDevicesInput.FBRE_CONFIRM.ToString(), 2},
            {StateEnumBioDevicesInput.FWRE_CONFIRM.ToString(), 2},
            {StateEnumBioDevicesInput.FPE_FAULT.ToString(), 2},
            {StateEnumBioDevicesInput.FPE_ACTIVATION.ToString(), 2},
            {StateEnumBioDevicesInput.EXTERNAL_FAULT.ToString(), 2},
            {StateEnumBioDevicesInput.GENERAL_INPUT.ToString(), 2},
            {StateEnumBioDevices.BIODEV_HAS_FAULT.ToString(), 3},
            {StateEnumBioDevicesBiodevfault.FAULT_SHORT.ToString(), 3},
            {StateEnumBioDevicesBiodevfault.FAULT_OPEN.ToString(), 3},
            {StateEnumBioDevicesBiodevfault.OUTPUT_OVERLOAD.ToString(), 3},
            {StateEnumBioDevices.CREEPING_SHORT.ToString(), 3},
            {StateEnumBioDevices.CREEPING_OPEN.ToString(), 3},
            { StateEnumBioDevices.BIODEV_IS_DISABLED.ToString(), 4 },
            { StateEnumBioDevices.BIODEV_IS_INHIBITED.ToString(), 4 },
            { StateEnumBioDevices.BIODEV_OUTPUT_IS_ACTIVE.ToString(), 5 },
            { StateEnumBioDevices.BIODEV_INPUT_IS_ACTIVE.ToString(), 5 },
            { StateEnumBioDevices.BIODEV_OUTPUT_FBRE_FWRE.ToString(), 5 },
            { StateEnumBioDevices.FBRE_FWRE_CONFIRM_TIMEOUT.ToString(), 5 },
            { StateEnumBioDevices.BIODEV_HAS_FIRE_INDICATION.ToString(), 6 },
        };

        public override UnitType Type => UnitType.DEVICE;

        internal MideDex7000BioDevices(Msg prms) : base(prms) { }

        protected override Type commandsEnum { get { return typeof(CommandEnumBioDevices); } }

        protected override Type statesEnum { get { return typeof(StateEnumBioDevices); } }

        protected override IReadOnlyDictionary<string, int> statesPrioritySync => _prioritySync;

        /// <summary>
        /// Runs after the flag names are collected, so the input/output choice can test whether
        /// BIODEV_IS_INPUT_DEVICE was decoded from the same word.
        /// </summary>
        protected override void applyCustomStateBits(HashSet<string> commonStates, ushort response)
        {
            // Bits 8 to 10 hold a code from 0 to 7, and 0 adds nothing. Example: 0x0A00 & 0x700 is
            // 0x200, and shifting right by 8 gives 2.
            Int32 resAdd = (response & 0x700) >> 8;
            if (resAdd != 0)
            {
                // The same code is cast to the input enum for input devices and to the output enum
                // otherwise, so code 2 becomes a different name in each case.
                commonStates.Add(commonStates.Contains(StateEnumBioDevices.BIODEV_IS_INPUT_DEVICE.ToString())? ((StateEnumBioDevicesInput)resAdd).ToString()
                    : ((StateEnumBioDevicesOutput)resAdd).ToString());
            }
            // Bits 11 to 13 hold the fault code. For 0x0A00, 0x0A00 & 0x3800 is 0x800, and
            // shifting right by 11 gives 1, which is cast to StateEnumBioDevicesBiodevfault.
            resAdd = (response & 0x3800) >> 11;
            if (resAdd != 0)
            {
                commonStates.Add(((StateEnumBioDevicesBiodevfault)resAdd).ToString());
            }
         }
    }
    /// <summary>
    /// Plain unit with no custom decoding; its map ranks three fault-related names besides ARM.
    /// </summary>
    internal class MideDex7000BuiModules : MideDex7000DeviceChild
    {
        private static readonly IReadOnlyDictionary<string, int> _prioritySync = new Dictionary<string, Int32>
        {
            { "ARM",0 },
            {StateEnumBui.BUI_HAS_FAULT.ToString(),1 },
            {StateEnumBui.COMM_ERROR_NO_CONNECT_TO_BUI.ToString(),1},
            {StateEnumBui.BUI_FAULT_IS_DISABLED.ToString(),2}
        };
        public override UnitType Type => UnitType.DEVICE;

        internal MideDex7000BuiModules(Msg prms) : base(prms) { }

        protected override Type commandsEnum { get { return typeof(CommandEnumBui); } }

        protected override Type statesEnum { get { return typeof(StateEnumBui); } }

        protected override IReadOnlyDictionary<string, int> statesPrioritySync => _prioritySync;
    }
    internal class MideDex7000Can : MideDex7000DeviceChild
    {
        /// <summary>
        /// The network fault ranks 1 and its disabled form ranks 2.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, int> _prioritySync = new Dictionary<string, Int32>
        {
            { "ARM",0 },
            {StateEnumCan.CAN_NETWORK_HAS_FAULT.ToString(),1},
            {StateEnumCan.CAN_FAULT_IS_DISABLED.ToString(),2}
        };

        public override UnitType Type => UnitType.DEVICE;

        internal MideDex7000Can(Msg prms) : base(prms) { }

        protected override Type commandsEnum { get { return typeof(CommandEnumCan); } }

        protected override Type statesEnum { get { return typeof(StateEnumCan); } }

        protected override IReadOnlyDictionary<string, int> statesPrioritySync => _prioritySync;
    }
    internal class MideDex7000Dzones : MideDex7000DeviceChild
    {
        /// <summary>
        /// Fire and pre-fire warning take ranks 2 and 3, apart from disabled and inhibited at 1;
        /// how ranks are compared is up to GetHighestPriorityStates.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, int> _prioritySync = new Dictionary<string, Int32>
        {
            { "ARM",0 },
            {StateEnumDzone.DZONE_IS_DISABLED.ToString(),1 },
            {StateEnumDzone.DZONE_IS_INHIBITED.ToString(),1 },
            {StateEnumDzone.DZONE_REPORTS_FIRE.ToString(),2 },
            {StateEnumDzone.DZONE_REPORTS_PREFIRE_WARNING.ToString(),3 }
        };

        public override UnitType Type => UnitType.DEVICE;

        internal MideDex7000Dzones(Msg prms) : base(prms) { }

        protected override Type commandsEnum { get { return typeof(CommandEnumDzone); } }

        protected override Type statesEnum { get { return typeof(StateEnumDzone); } }

        protected override IReadOnlyDictionary<string, int> statesPrioritySync => _prioritySync;
    }
    internal class MideDex7000Ledboard:MideDex7000DeviceChild
    {
        private static readonly IReadOnlyDictionary<string, int> _prioritySync = new Dictionary<string, Int32>
        {
            { "ARM",0 },
            {StateEnumLedboard.LEDBOARD_HAS_FAULT.ToString(),1},
            {StateEnumLedboard.COMM_ERROR_NO_CONNECTION.ToString(),1},
            {StateEnumLedboard.LEDBOARD_FAULT_IS_DISABLED.ToString(),2}
        };

        public override UnitType Type => UnitType.Peripheral;

        internal MideDex7000Ledboard(Msg prms) : base(prms) { }

        /// <summary>
        /// A null command enum makes onMessage return at once, so messages to a LED board get no
        /// reply, not even ERROR_SEND_REACT.
        /// </summary>
        protected override Type commandsEnum { get { return null; } }

        protected override Type statesEnum { get { return typeof(StateEnumLedboard); } }

        protected override IReadOnlyDictionary<string, int> statesPrioritySync => _prioritySync;
    }
    internal class MideDex7000Loop:MideDex7000DeviceChild
    {
        /// <summary>
        /// Every wiring and communication condition shares rank 1; only LOOP_FAULT_IS_DISABLED sits
        /// apart at 2.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, int> _prioritySync = new Dictionary<string, Int32>
        {
            { "ARM",0 },
            {StateEnumLoop.LOOP_HAS_FAULT.ToString(),1},
            {StateEnumLoop.TRANSIENT_LOOP_SHORT.ToString(),1},
            {StateEnumLoop.A_SIDE_SHORT_FAULT.ToString(),1},
            {StateEnumLoop.B_SIDE_SHORT_FAULT.ToString(),1},
            {StateEnumLoop.PERSISTENT_SHORT_LOOP_OFF.ToString(),1},
            {StateEnumLoop.GRND_TO_MINUS_SHORT_LOOP_OFF.ToString(),1},
            {StateEnumLoop.PLUS_TO_28V_SHORT_LOOP_OFF.ToString(),1},
            {StateEnumLoop.OPEN_PLUS_WIRE.ToString(),1},
            {StateEnumLoop.OPEN_MINUS_WIRE.ToString(),1},
            {StateEnumLoop.LINE_PARAMS_DEGRADE_WARNING.ToString(),1},
            {StateEnumLoop.UNKNOWN_DEVICE_ON_LOOP.ToString(),1},
            {StateEnumLoop.COMM_ERROR_NO_CONNECTION.ToString(),1},
            {StateEnumLoop.LOOP_FAULT_IS_DISABLED.ToString(),2}
        };

        public override UnitType Type => UnitType.DEVICE;

        internal MideDex7000Loop(Msg prms) : base(prms) { }

        protected override Type commandsEnum { get { return typeof(CommandEnumLoop); } }

        protected override Type statesEnum { get { return typeof(StateEnumLoop); } }

        protected override IReadOnlyDictionary<string, int> statesPrioritySync => _prioritySync;
    }
    internal class MideDex7000LoopDevices:MideDex7000DeviceChild
    {
        /// <summary>
        /// Includes the device-type names that applyCustomStateBits adds, each at rank 1.
        /// </summary>
        private static readonly IReadOnlyDictionary<string,int> _prioritySync= new Dictionary<string, Int32>
        {
            { "ARM",0 },
            {StateEnumLoopDeviceDeviceType.HEAT_DETECTOR.ToString(),1 },
            {StateEnumLoopDeviceDeviceType.SMOKE_DETECTOR.ToString(),1 },
            {StateEnumLoopDeviceDeviceType.MANUAL_CALL_POINT.ToString(),1 },
            {StateEnumLoopDeviceDeviceType.COMBINED_DETECTOR.ToString(),1 },
            {StateEnumLoopDeviceDeviceType.GAS_DETECTOR.ToString(),1 },
            {StateEnumLoopDeviceDeviceType.INPUT_OUTPUT_DEVICE.ToString(),1 },
            {StateEnumLoopDeviceDeviceType.SOUNDER_DEVICE.ToString(),1 },
            {StateEnumLoopDevice.DEVICE_HAS_FAULT.ToString(),2 },
            {StateEnumLoopDevice.MEASURE_ERROR.ToString(),2 },
            {StateEnumLoopDevice.DEVICE_ISOLATOR_ON.ToString(),2 },
            {StateEnumLoopDevice.OUTPUT_SHORT.ToString(),2 },
            {StateEnumLoopDevice.OUTPUT_OPEN_DIRTY_CHAMBER.ToString(),2 },
            {StateEnumLoopDevice.INPUT_SHORT_FAULT_INDICATOR.ToString(),2 },
            {StateEnumLoopDevice.INPUT_OPEN_PRE_ALARM.ToString(),2 },
            {StateEnumLoopDevice.COMM_ERROR_NO_CONNECTION.ToString(),2 },
            {StateEnumLoopDevice.DEVICE_INPUT_IS_ACTIVE.ToString(),3 },
            {StateEnumLoopDevice.DEVICE_OUTPUT_IS_ACTIVE.ToString(),4 },
            {StateEnumLoopDevice.DEVICE_HAS_FIRE_INDICATION.ToString(),5 },
            {StateEnumLoopDevice.DEVICE_IS_INHIBITED.ToString(),6 },
            { StateEnumLoopDevice.DEVICE_IS_DISABLED.ToString(),7 }
        };

        public override UnitType Type => UnitType.DEVICE;

        internal MideDex7000LoopDevices(Msg prms) : base(prms) { }

        protected override Type commandsEnum { get { return typeof(CommandEnumLoopDevice); } }

        protected override Type statesEnum { get { return typeof(StateEnumLoopDevice); } }

        protected override IReadOnlyDictionary<string, int> statesPrioritySync => _prioritySync;

        /// <summary>
        /// Bits 6 to 8 carry the device type, and code 0 adds nothing. Example: 0x0080 &amp; 0x1C0
        /// is 0x080, and shifting right by 6 gives 2, which is cast to
        /// StateEnumLoopDeviceDeviceType.
        /// </summary>
        protected override void applyCustomStateBits(HashSet<string> commonStates, ushort response)
        {
            Int32 resAdd = (response & 0x1C0) >> 6;
            if (resAdd != 0) commonStates.Add(((StateEnumLoopDeviceDeviceType)resAdd).ToString());
        }
    }

    internal class MideDex7000Modules : MideDex7000DeviceChild
    {
        /// <summary>
        /// Reset, flash and comparator conditions rank with the general fault at 1, and the
        /// disabled form ranks 2.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, int> _prioritySync = new Dictionary<string, Int32>
        {
            { "ARM",0 },
            {StateEnumModule.MODULE_HAS_FAULT.ToString(),1},
            {StateEnumModule.NO_CONNECTION_TO_MODULE.ToString(),1},
            {StateEnumModule.WATCHDOG_RESET.ToString(),1},
            {StateEnumModule.SOFTWARE_RESET.ToString(),1},
            {StateEnumModule.GNRL_FAULT_MODULE_RESTARTED.ToString(),1},
            {StateEnumModule.MODULE_FLASH_CORRUPTED.ToString(),1},
            {StateEnumModule.FAULT_24V_COMPARATOR.ToString(),1},
            {StateEnumModule.FAULT_33V_COMPARATOR.ToString(),1},
            {StateEnumModule.MODULE_FAULT_IS_DISABLED.ToString(),2}
        };

        public override UnitType Type => UnitType.DEVICE;

        internal MideDex7000Modules(Msg prms) : base(prms) { }

        protected override Type commandsEnum { get { return typeof(CommandEnumModule); } }

        protected override Type statesEnum { get { return typeof(StateEnumModule); } }

        protected override IReadOnlyDictionary<string, int> statesPrioritySync => _prioritySync;
    }
}
