/*
 * Ledboard status flags; 128 marks lost communication and may combine with fault bits.
 */
using System;

namespace RunModule {
    [Flags]
    internal enum StateEnumLedboard : ushort {
        LEDBOARD_FAULT_IS_DISABLED = 1,
        LEDBOARD_HAS_FAULT = 4,
        COMM_ERROR_NO_CONNECTION = 128,
    }
}
