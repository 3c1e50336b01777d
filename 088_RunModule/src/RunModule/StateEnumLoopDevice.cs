/*
 * Per-device loop status flags; one value can carry several, e.g. 4|2048 = 2052 for a fault with a
 * shorted output.
 */
using System;

namespace RunModule {
    [Flags]
    internal enum StateEnumLoopDevice : ushort {
        DEVICE_IS_DISABLED = 1,
        DEVICE_IS_INHIBITED = 2,
        DEVICE_HAS_FAULT = 4,
        DEVICE_HAS_FIRE_INDICATION = 8,
        DEVICE_OUTPUT_IS_ACTIVE = 16,
        DEVICE_INPUT_IS_ACTIVE = 32,
        /// <summary>
        /// Bits 6 to 8 (64, 128, 256) are unassigned, so this starts at 512.
        /// </summary>
        MEASURE_ERROR = 512,
        DEVICE_ISOLATOR_ON = 1024,
        OUTPUT_SHORT = 2048,
        OUTPUT_OPEN_DIRTY_CHAMBER = 4096,
        INPUT_SHORT_FAULT_INDICATOR = 8192,
        INPUT_OPEN_PRE_ALARM = 16384,
        COMM_ERROR_NO_CONNECTION = 32768,
    }
}
