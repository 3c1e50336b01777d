/*
 * Collects the constants the driver uses to identify itself, name the events it reports and label
 * its object types. Event names fall into three groups: status events for configuration, server
 * exceptions and link state; access direction events; and numbered events whose four-digit suffix
 * matches an EventType value, for example EVENT_0016 and DoorOpen_InsideHandle = 16. All are
 * const, so referencing assemblies take the literal at compile time and must be rebuilt after a
 * change.
 */
namespace dralaria.driver.salto.module.consts;

/// <summary>
/// Public identity values for the driver: brand and model strings, an assembly name and a numeric
/// log id.
/// </summary>
public static class DriverConst
{
    public const string BRAND = "SALTO";

    public const string MODEL = "SHIP Client";

    public const string ASM = "dralaria.driver.salto";

    public const int LOG_ID = 116;
}

/// <summary>
/// Each named status event's value is its constant name prefixed with EVENT_, except
/// CFG_READ_FAILED, whose value ends in FLD. Always compare against the constant, not a retyped
/// string.
/// </summary>
internal static class SaltoEvents
{
    internal const string UNHANDLED_EVENT = "EVENT_UNHANDLED_EVENT";
    internal const string CFG_READ_DONE = "EVENT_CFG_READ_DONE";
    internal const string CFG_READ_FAILED = "EVENT_CFG_READ_FLD";
    internal const string SALTO_EXCEPTION = "EVENT_SALTO_EXCEPTION";

    internal const string LINK_ON = "EVENT_LINK_ON";
    internal const string LINK_OFF = "EVENT_LINK_OFF";

    internal const string ACCESS_IN = "EVENT_ACCESS_IN";
    internal const string ACCESS_OUT = "EVENT_ACCESS_OUT";

    /// <summary>
    /// EVENT_0008 and EVENT_0042 have no matching EventType member, while every other numbered
    /// constant here has one, and every EventType value has a constant here.
    /// </summary>
    internal const string EVENT_0008 = "EVENT_0008";
    internal const string EVENT_0016 = "EVENT_0016";
    internal const string EVENT_0017 = "EVENT_0017";
    internal const string EVENT_0018 = "EVENT_0018";
    internal const string EVENT_0019 = "EVENT_0019";
    internal const string EVENT_0020 = "EVENT_0020";
    internal const string EVENT_0021 = "EVENT_0021";
    internal const string EVENT_0022 = "EVENT_0022";
    internal const string EVENT_0025 = "EVENT_0025";
    internal const string EVENT_0026 = "EVENT_0026";
    internal const string EVENT_0027 = "EVENT_0027";
    internal const string EVENT_0028 = "EVENT_0028";
    internal const string EVENT_0029 = "EVENT_0029";
    internal const string EVENT_0031 = "EVENT_0031";
    internal const string EVENT_0032 = "EVENT_0032";
    internal const string EVENT_0033 = "EVENT_0033";
    internal const string EVENT_0034 = "EVENT_0034";
    internal const string EVENT_0035 = "EVENT_0035";
    internal const string EVENT_0036 = "EVENT_0036";
    internal const string EVENT_0037 = "EVENT_0037";
    internal const string EVENT_0038 = "EVENT_0038";
    internal const string EVENT_0039 = "EVENT_0039";
    internal const string EVENT_0040 = "EVENT_0040";
    internal const string EVENT_0041 = "EVENT_0041";
    internal const string EVENT_0042 = "EVENT_0042";
    internal const string EVENT_0047 = "EVENT_0047";
    internal const string EVENT_0048 = "EVENT_0048";
    internal const string EVENT_0049 = "EVENT_0049";
    internal const string EVENT_0050 = "EVENT_0050";
    internal const string EVENT_0051 = "EVENT_0051";
    internal const string EVENT_0052 = "EVENT_0052";
    internal const string EVENT_0053 = "EVENT_0053";
    internal const string EVENT_0054 = "EVENT_0054";
    internal const string EVENT_0055 = "EVENT_0055";
    internal const string EVENT_0056 = "EVENT_0056";
    internal const string EVENT_0057 = "EVENT_0057";
    internal const string EVENT_0058 = "EVENT_0058";
    internal const string EVENT_0059 = "EVENT_0059";
    internal const string EVENT_0060 = "EVENT_0060";
    internal const string EVENT_0061 = "EVENT_0061";
    internal const string EVENT_0062 = "EVENT_0062";
    internal const string EVENT_0063 = "EVENT_0063";
    internal const string EVENT_0064 = "EVENT_0064";
    internal const string EVENT_0065 = "EVENT_0065";
    internal const string EVENT_0066 = "EVENT_0066";
    internal const string EVENT_0067 = "EVENT_0067";
    internal const string EVENT_0068 = "EVENT_0068";
    internal const string EVENT_0069 = "EVENT_0069";
    internal const string EVENT_0070 = "EVENT_0070";
    internal const string EVENT_0072 = "EVENT_0072";
    internal const string EVENT_0076 = "EVENT_0076";
    internal const string EVENT_0078 = "EVENT_0078";
    internal const string EVENT_0079 = "EVENT_0079";
    internal const string EVENT_0080 = "EVENT_0080";
    internal const string EVENT_0081 = "EVENT_0081";
    internal const string EVENT_0082 = "EVENT_0082";
    internal const string EVENT_0083 = "EVENT_0083";
    internal const string EVENT_0084 = "EVENT_0084";
    internal const string EVENT_0085 = "EVENT_0085";
    internal const string EVENT_0087 = "EVENT_0087";
    internal const string EVENT_0088 = "EVENT_0088";
    internal const string EVENT_0089 = "EVENT_0089";
    internal const string EVENT_0090 = "EVENT_0090";
    internal const string EVENT_0091 = "EVENT_0091";
    internal const string EVENT_0092 = "EVENT_0092";
    internal const string EVENT_0093 = "EVENT_0093";
    internal const string EVENT_0095 = "EVENT_0095";
    internal const string EVENT_0096 = "EVENT_0096";
    internal const string EVENT_0097 = "EVENT_0097";
    internal const string EVENT_0098 = "EVENT_0098";
    internal const string EVENT_0099 = "EVENT_0099";
    internal const string EVENT_0100 = "EVENT_0100";
    internal const string EVENT_0101 = "EVENT_0101";
    internal const string EVENT_0102 = "EVENT_0102";
    internal const string EVENT_0103 = "EVENT_0103";
    internal const string EVENT_0104 = "EVENT_0104";
    internal const string EVENT_0107 = "EVENT_0107";
    internal const string EVENT_0111 = "EVENT_0111";
    internal const string EVENT_0112 = "EVENT_0112";
    internal const string EVENT_0113 = "EVENT_0113";
    internal const string EVENT_0114 = "EVENT_0114";
    internal const string EVENT_0115 = "EVENT_0115";
    internal const string EVENT_0119 = "EVENT_0119";
    internal const string EVENT_0120 = "EVENT_0120";
    internal const string EVENT_0121 = "EVENT_0121";
    internal const string EVENT_0122 = "EVENT_0122";
    internal const string EVENT_0123 = "EVENT_0123";
    internal const string EVENT_0125 = "EVENT_0125";

    /// <summary>
    /// The 1000-range pair keeps the four-digit pattern and matches the device communication codes
    /// in EventType.
    /// </summary>
    internal const string EVENT_1000 = "EVENT_1000";
    internal const string EVENT_1001 = "EVENT_1001";
}


/// <summary>
/// Type labels for the root object, doors, encoders and zones; each child label is ROOT's string
/// plus a suffix, so all share one prefix.
/// </summary>
internal static class SaltoTypes
{
    public const string ROOT = "AX_SALTO";
    public const string DOOR = "AX_SALTO_DOOR";
    public const string ENCODER = "AX_SALTO_ENCODER";
    public const string ZONE = "AX_SALTO_ZONE";

}
