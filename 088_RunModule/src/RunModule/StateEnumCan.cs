/*
 * Can status flags on bits 0 and 2; value 2 stays unassigned.
 */
using System;

namespace RunModule {
    [Flags]
    internal enum StateEnumCan : ushort {
        CAN_FAULT_IS_DISABLED = 1,
        CAN_NETWORK_HAS_FAULT = 4,
    }
}
