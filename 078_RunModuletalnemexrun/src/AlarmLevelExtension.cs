/*
 * Maps a state's string value to an alarm level for three kinds of unit, each with its own list of
 * state codes. Any code not in that kind's list yields Normal, even one that raises an alarm for
 * another kind.
 */
using dralaria.primitives.poco.interfaces.messages;

namespace RunModule.talnemex_run; 

internal static class AlarmLevelExtension
{
    internal static AlarmLevel GetPartitionAlarmLevel(IState state)
    {
        return state.State switch
        {
            "FIRE_ALARM" or "GUARD_ALARM" or "TECHNOLOGICAL_ALARM" or "FIRE_ATTENTION" or "BREAKING" or "COMPULSION" or "PANIC" => AlarmLevel.Alarm
          , _ => AlarmLevel.Normal
        };
    }

    internal static AlarmLevel GetDeviceAlarmLevel(IState state)
    {
        // Matching is exact and case-sensitive, so "fire" in lower case falls to Normal.
        return state.State switch
        {
            "OP" or "DV" or "FIRE" or "DISREPAIR" or "NOLINK" or "RP" or "VIOLATION" or "SUBSTITUTION" => AlarmLevel.Alarm
          , _ => AlarmLevel.Normal
        };
    }

    internal static AlarmLevel GetGroupOutputAlarmLevel(IState state)
    {
        return state.State switch
        {
            "UPA_FIRE" or "UPA_DISREPAIR" => AlarmLevel.Alarm
          , _ => AlarmLevel.Normal
        };
    }
}
