/*
 * Defines the state names the driver assigns to units, maps them to alarm levels and groups
 * root-node states into exclusive sets. SetRootState reads ROOT_BINDS and disables every state in
 * a new state's group before applying it. GetAlarmLevel supplies the default level whenever
 * CreateLocalizedState is given none.
 */
namespace dralaria.driver.hikvision.acs.module.consts;

using dralaria.primitives.poco.interfaces.messages;

internal static class DriverStates
{
    internal const string OBTAINED         = "OBTAINED";
    internal const string UNKNOWN          = "UNKNOWN";
    internal const string OFF              = "OFF";
    internal const string ON               = "ON";
    internal const string ALT_POWER        = "ALT_POWER";
    internal const string BAT_POWER        = "BAT_POWER";
    internal const string LINK_LOST        = "LINK_LOST";
    internal const string LINK_OK          = "LINK_OK";
    internal const string LOW_BATTERY      = "LOW_BATTERY";
    internal const string DOOR_NORMAL      = "DOOR_NORMAL";
    internal const string DOOR_OFFLINE     = "DOOR_OFFLINE";
    internal const string DOOR_P_CLOSED    = "DOOR_P_CLOSED";
    internal const string DOOR_P_OPEN      = "DOOR_P_OPEN";
    internal const string DOOR_P_SLEEP     = "DOOR_P_SLEEP";
    internal const string LOCK_BREAK       = "LOCK_BREAK";
    internal const string LOCK_EXCEPT      = "LOCK_EXCEPT";
    internal const string LOCK_SHORT       = "LOCK_SHORT";
    internal const string MAGNET_BREAK     = "MAGNET_BREAK";
    internal const string MAGNET_EXCEPT    = "MAGNET_EXCEPT";
    internal const string MAGNET_SHORT     = "MAGNET_SHORT";
    internal const string INPUT_ALARM      = "INPUT_ALARM";
    internal const string INPUT_ARMED      = "INPUT_ARMED";
    internal const string INPUT_DISARMED   = "INPUT_DISARMED";
    internal const string READER_MODE_CARD = "READER_MODE_CARD";
    internal const string READER_MODE_OTHER = "READER_MODE_OTHER";
    internal const string READER_OFFLINE   = "READER_OFFLINE";
    internal const string READER_TAMPER    = "READER_TAMPER";

    /// <summary>
    /// Matching is exact and case-sensitive. "LINK_LOST" gives Alarm, while "link_lost", "LINK_OK"
    /// or any unlisted string give NONE.
    /// </summary>
    internal static AlarmLevel GetAlarmLevel( string id )
        => id switch
        {
            LINK_LOST      => AlarmLevel.Alarm,
            LOW_BATTERY    => AlarmLevel.Alarm,
            LOCK_EXCEPT    => AlarmLevel.Alarm,
            INPUT_ALARM    => AlarmLevel.Alarm,
            LOCK_BREAK     => AlarmLevel.Alarm,
            LOCK_SHORT     => AlarmLevel.Alarm,
            MAGNET_BREAK   => AlarmLevel.Alarm,
            MAGNET_SHORT   => AlarmLevel.Alarm,
            MAGNET_EXCEPT  => AlarmLevel.Alarm,
            READER_TAMPER  => AlarmLevel.Alarm,
            _              => AlarmLevel.NONE
        };

    /// <summary>
    /// Each inner array is one group, so setting LINK_OK first disables UNKNOWN, LINK_OK and
    /// LINK_LOST. A state outside every group, such as DOOR_NORMAL, matches no array, and the
    /// lookup yields null.
    /// </summary>
    public static string[][] ROOT_BINDS =
    [
        [UNKNOWN, LINK_OK, LINK_LOST],
        [ALT_POWER, BAT_POWER],
        [LOW_BATTERY]
    ];
}
