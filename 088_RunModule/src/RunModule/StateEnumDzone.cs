/*
 * Dzone status flags; value 4 is unassigned, so fire and prefire warning start at 8.
 */
using System;

namespace RunModule {
    [Flags]
    internal enum StateEnumDzone : ushort {
        DZONE_IS_DISABLED = 1,
        DZONE_IS_INHIBITED = 2,
        DZONE_REPORTS_FIRE = 8,
        DZONE_REPORTS_PREFIRE_WARNING = 16,
    }
}
