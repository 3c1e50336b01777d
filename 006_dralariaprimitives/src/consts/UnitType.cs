namespace dralaria.primitives.consts;
public enum UnitType
{
    /// <summary>
    /// Undefined is 0, so default(UnitType) and unset fields read as Undefined.
    /// </summary>
    Undefined,
    Root,
    Controller,
    Loop,
    Reader,
    Sensor,
    Relay,
    Lock,
    Area,
    GroupArea,
    Fence,
    Radar,
    Verifier,
    NOT_AVAILABLE,
    IO,
    IO_MODULE_LINE,
    INTRUSION_ALARM_CHANNEL,
    OUTPUT,
    INTRUSION_ALARM
}
