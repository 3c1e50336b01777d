/*
 * Names the Oblerex driver shares: brand, model and version strings, the assembly name, which also
 * names its settings section, unit type names, and mutually exclusive state groups.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.oblerex.module.consts;

internal static class DriverConsts
{
    internal const string BRAND = "Oblerex";
    internal const string MODEL = "SprvsrPlus";
    internal const string VERSION = "1.0.0";
    internal const string ASM = "dralaria.driver.oblerex";

    internal const string ROOT = "AX_OBLEREX_ROOT";
    internal const string NETWORK = "AX_OBLEREX_NETWORK";
    internal const string PANEL = "AX_OBLEREX_PANEL";
    internal const string LAYER = "AX_OBLEREX_LAYER";
    internal const string DEVICE = "AX_OBLEREX_DEVICE";

    /// <summary>
    /// Gives a new EventId on every read, with number 115 and named after the assembly; it tags
    /// this driver's log lines.
    /// </summary>
    internal static EventId LogId => new(115, ASM);

    /// <summary>
    /// States that exclude one another: setting one clears the others of its group.
    /// </summary>
    internal static readonly string[][] StateGroups =
    [
        ["CONNECTED", "DISCONNECTED"],
        ["NORMAL", "ALARM"],
        ["DAMPER_OPENED", "DAMPER_CLOSED", "DAMPER_CHANGING_STATUS", "DAMPER_FAULT"]
    ];
}
