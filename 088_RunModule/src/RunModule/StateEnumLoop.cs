/*
 * Loop status flags in one ushort; short and open-wire bits can be set together, e.g. 4|32 = 36 is
 * a fault plus an A-side short.
 */
using System;

namespace RunModule {
    [Flags]
    internal enum StateEnumLoop : ushort {
        LOOP_FAULT_IS_DISABLED = 1,
        LOOP_HAS_FAULT = 4,
        TRANSIENT_LOOP_SHORT = 16,
        A_SIDE_SHORT_FAULT = 32,
        B_SIDE_SHORT_FAULT = 64,
        PERSISTENT_SHORT_LOOP_OFF = 128,
        GRND_TO_MINUS_SHORT_LOOP_OFF = 256,
        PLUS_TO_28V_SHORT_LOOP_OFF = 512,
        OPEN_PLUS_WIRE = 1024,
        OPEN_MINUS_WIRE = 2048,
        LINE_PARAMS_DEGRADE_WARNING = 4096,
        UNKNOWN_DEVICE_ON_LOOP = 8192,
        /// <summary>
        /// Bit 15, value 32768, exceeds the short range, so the ushort backing type is needed.
        /// </summary>
        COMM_ERROR_NO_CONNECTION = 32768,
    }
}
