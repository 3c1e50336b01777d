/*
 * Bui status bit flags; values combine with bitwise OR, 128 marking lost communication.
 */
using System;

namespace RunModule {
    [Flags]
    internal enum StateEnumBui : ushort {
        BUI_FAULT_IS_DISABLED = 1,
        BUI_HAS_FAULT = 4,
        COMM_ERROR_NO_CONNECT_TO_BUI = 128
    }
}
