/*
 * Module status flags; the reset and restart causes at 32, 64 and 128 may be set alongside the
 * general fault bit 4.
 */
using System;

namespace RunModule {
    [Flags]
    internal enum StateEnumModule : ushort {
        MODULE_FAULT_IS_DISABLED = 1,
        MODULE_HAS_FAULT = 4,
        NO_CONNECTION_TO_MODULE = 16,
        WATCHDOG_RESET = 32,
        SOFTWARE_RESET = 64,
        GNRL_FAULT_MODULE_RESTARTED = 128,
        MODULE_FLASH_CORRUPTED = 256,
        FAULT_24V_COMPARATOR = 512,
        FAULT_33V_COMPARATOR = 1024,
    }
}
