/*
 * Pzone status flags; value 4 is unassigned, so active and delayed start at 8.
 */
using System;

namespace RunModule {
    [Flags]
    internal enum StateEnumPzone : ushort {
        PZONE_IS_DISABLED = 1,
        PZONE_IS_INHIBITED = 2,
        PZONE_IS_ACTIVE = 8,
        PZONE_IS_DELAYED = 16,
    }
}
