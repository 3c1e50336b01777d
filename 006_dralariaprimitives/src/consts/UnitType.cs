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
    MONITORING_POINT_GROUP,
    MONITORING_POINT,
    DEFAULT,
    Input,
    Output,
    PowerLoop,
    Zone,
    ZoneGroup,
    VIDEO,
    NONE,
    DriverRoot,
    SecurityParition,
    DetectionLoop,
    IO,
    IO_MODULE_LINE,
    INTRUSION_ALARM_CHANNEL,
    INTRUSION_ALARM,
    CONTROLLER = Controller,
    READER = Reader,
    ZONE = Zone,
    OUTPUT = Output
}
