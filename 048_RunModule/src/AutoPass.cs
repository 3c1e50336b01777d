/*
 * Flags for automatic pass: none, entry, exit, or both combined.
 */
using System;

namespace RunModule
{
    [Flags]
    enum AutoPass
    {
        Disable = 0,
        In      = 1,
        Out     = 2
    }
}
