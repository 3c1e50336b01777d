/*
 * Maps a unit's type string to a StatesContainer holding its uid, its state names in groups, and a
 * further list of names taken from those groups. A new container is built on every call.
 */
using dralaria.lib.driver.states;

namespace dralaria.driver.hikvision.module.extensions;

internal static class StateContainerExtensions
{
    internal static StatesContainer GetStateContainer(this string uid, string internalType)
    {
        // Any type not listed, including AX_HIKVISION_DEVICE and misspelled strings, falls through
        // to the device container rather than failing.
        return internalType switch
        {
            "AX_HIKVISION_ROOT" => getRootStateContainer(uid),
            "AX_HIKVISION_PANEL" => getPanelStateContainer(uid),
            "AX_HIKVISION_SUBSYSTEM" => getSubsystemStateContainer(uid),
            "AX_HIKVISION_ZONE" => getZoneStateContainer(uid),
            "AX_HIKVISION_OUTPUT" => getOutputStateContainer(uid),
            _ => getDeviceStateContainer(uid)
        };
    }

    /// <summary>
    /// Root and panel use the same single group and the same trailing name, DISCONNECTED.
    /// </summary>
    private static StatesContainer getRootStateContainer(string uid) => new(uid, new[]
        {
            new[] { "UNKNOWN", "CONNECTED", "DISCONNECTED" }
        },
        new[] { "DISCONNECTED" });

    private static StatesContainer getPanelStateContainer(string uid) => new(uid, new[]
        {
            new[] { "UNKNOWN", "CONNECTED", "DISCONNECTED" }
        },
        new[] { "DISCONNECTED" });

    /// <summary>
    /// For subsystems, ALARM sits in its own group, apart from the group holding ARMED and
    /// DISARMED.
    /// </summary>
    private static StatesContainer getSubsystemStateContainer(string uid) =>
        new StatesContainer(uid, new[]
        {
            new[] { "UNKNOWN", "ARMED", "DISARMED" },
            new[] { "ALARM" }
        }, new[] {"ALARM"});

    /// <summary>
    /// The trailing list names every zone state except UNKNOWN, ONLINE, OFFLINE, ARMED and
    /// DISARMED.
    /// </summary>
    private static StatesContainer getZoneStateContainer(string uid) =>
        new StatesContainer(uid, new[]
        {
            new[] { "UNKNOWN", "ONLINE", "OFFLINE", "TRIGGER", "BREAK_DOWN", "ABNORMAL_HEARTBEAT" },
            new[] { "ARMED", "DISARMED" },
            new[] { "ALARM" },
            new[] { "LOW_POWER" },
            new[] { "TAMPER_EVIDENT" }
        }, new[] {"TRIGGER",
            "BREAK_DOWN",
            "ABNORMAL_HEARTBEAT",
            "ALARM",
            "LOW_POWER",
            "TAMPER_EVIDENT"});

    /// <summary>
    /// Outputs are the only type whose trailing list is empty.
    /// </summary>
    private static StatesContainer getOutputStateContainer(string uid) =>
        new StatesContainer(uid, new[]
        {
            new[] { "UNKNOWN", "OFFLINE", "OPEN", "CLOSED" }
        }, Array.Empty<string>());

    /// <summary>
    /// The device trailing list takes LOW_POWER from the second group and ABNORMAL_HEARTBEAT from
    /// the first.
    /// </summary>
    private static StatesContainer getDeviceStateContainer(string uid) =>
        new StatesContainer(uid, new[]
            {
                new[] { "UNKNOWN", "ONLINE", "OFFLINE", "ABNORMAL_HEARTBEAT", "ENABLED", "DISABLED" },
                new[] { "LOW_POWER" }
            },
            new[] { "LOW_POWER", "ABNORMAL_HEARTBEAT" });
}
