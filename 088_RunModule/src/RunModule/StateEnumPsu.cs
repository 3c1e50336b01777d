/*
 * Psu status flags filling bits 0 and 2 through 15; e.g. 4|16|256 = 276 reports a fault with mains
 * failure and low battery.
 */
using System;

namespace RunModule {
    [Flags]
    internal enum StateEnumPsu : ushort {
        PSU_FAULT_IS_DISABLED = 1,
        PSU_HAS_FAULT = 4,
        MAINS_POWER_FAIL = 16,
        FAIL_28V_POWER = 32,
        FAIL_24V_POWER = 64,
        USER_POWER_FAIL = 128,
        BATTERY_LOW = 256,
        BATTERY_FAILURE = 512,
        BATTERY_REMOVED = 1024,
        BATTERY_OVERHEAT = 2048,
        EARTH_FAILURE = 4096,
        MCU_FIRMWARE_CRC_FAILURE = 8192,
        MCU_HAS_RESTARTED = 16384,
        /// <summary>
        /// Value 32768 is bit 15 and needs the ushort backing type.
        /// </summary>
        NO_CONNECTION_TO_PSU = 32768,
    }
}
