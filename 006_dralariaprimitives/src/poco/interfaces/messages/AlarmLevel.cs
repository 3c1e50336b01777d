/*
 * Alarm severities; the last four names reuse earlier numbers, so GOOD equals Normal.
 */
namespace dralaria.primitives.poco.interfaces.messages;

public enum AlarmLevel
{
    Normal,
    Warning,
    Alarm,
    Failure,
    TAMPER,
    NONE,
    CRIT,
    ARM,
    GOOD = Normal,
    WARNING = Warning,
    NORMAL = Normal,
    Critical = Alarm
}
