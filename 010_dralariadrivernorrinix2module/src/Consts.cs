/*
 * Shared constants for the Norrinix 2.0 driver: identity strings, setting keys, object type and
 * event names, state codes, device parameter keys, a logging event id and two state lists.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.norrinix2.module;

public class Consts
{
    internal const string BRAND = "Norrinix";
    internal const string MODEL = "2.0";
    internal const string VERSION = "1.0.0";
    internal const string ASSEMBLY = "dralaria.driver.norrinix2";

    //binding templates
    internal const string Address = "ip_address";
    internal const string Port = "port";
    internal const string Username = "username";
    internal const string Password = "password";
    
    internal const string PRM_EXTERNAL_ID = "external_id";
    
    /// <summary>
    /// Object type identifiers, one for the server and one for a reader, next to the connection
    /// event names.
    /// </summary>
    internal const string OBJ_NORRINIX2_SERVER = "AX_NORRINIX2_SERVER";
    internal const string OBJ_NORRINIX2_READER= "AX_NORRINIX2_READER";
    internal const string EVT_CONNECTED = "CONNECTED";
    internal const string EVT_DISCONNECTED = "DISCONNECTED";
    
    /// <summary>
    /// State codes are plain strings, so any comparison against them is an exact, case-sensitive
    /// string match.
    /// </summary>
    internal const string ST_UNKNOWN = "ST_UNKNOWN";
    internal const string ST_CONNECTED = "ST_CONNECTED";
    internal const string ST_DISCONNECTED = "ST_DISCONNECTED";
    internal const string ST_FIRE_UNLOCK = "ST_FIRE_UNLOCK";
    internal const string ST_DOOR_HOLD = "ST_DOOR_HOLD";
    internal const string ST_TAMPER = "ST_TAMPER";
    
    internal const string DEVICE_ID = "param_device_id";
    internal const string DEVICE_NAME = "param_device_name";
    
    /// <summary>
    /// Event id 145, named "Norrinix", used as the EventId in log calls such as the factory's
    /// LogDebug messages.
    /// </summary>
    internal static readonly EventId LOG_ID = new EventId(145, "Norrinix");
    /// <summary>
    /// The root node list holds only the two connection states; the default list adds tamper,
    /// unknown and fire unlock.
    /// </summary>
    public static readonly string[] AllStatesRootNode = [Consts.ST_DISCONNECTED, Consts.ST_CONNECTED];
    public static readonly string[] AllStatesDefault = [Consts.ST_DISCONNECTED, Consts.ST_CONNECTED, Consts.ST_TAMPER, Consts.ST_UNKNOWN, Consts.ST_FIRE_UNLOCK];
}
