/*
 * Holds the setting keys, object names and state names the module shares. Every member is
 * internal, so only this assembly can read them even though the classes are public.
 */
namespace dralaria.driver.ixdalin.module.consts;

public static class PARAMS
{
    internal const int LoggerID = 127;

    /// <summary>
    /// Settings are looked up by these exact strings, so changing one breaks any lookup that still
    /// uses the old text.
    /// </summary>
    internal const string ADDRESS = "address";
    internal const string PORT = "port";
    internal const string LOGIN = "login";
    internal const string PASSWORD = "password";
    internal const string EVENTS_RECEIVER = "events_receiver";
    internal const string MONITORING_INTERVAL = "mon_int";

    internal const string SERIAL = "serial";
    internal const string ID = "ixdalin_id";
    internal const string CHILDNAME = "childname";
    internal const string DEVICEID = "deviceid";

    internal const string RECOGNITION_MODE_ENABLED = "recognition_mode_enabled";
    internal const string RECOGNITION_MODE = "recognition_mode";

    internal const string ADDITIONAL_EVENT_INFO = "additional_event_info";
}

public static class Objects
{
    internal const string IXDALIN_SYSTEM = "IXDALIN_SYSTEM";
    internal const string BRAND = "Ixdalin";
    internal const string MODEL = "FaceID";
    /// <summary>
    /// FR matches the name DeviceType.AX_IXDALIN_FR exactly. FINGERPRINT is all upper case, so it
    /// equals the name of DeviceType.AX_IXDALIN_Fingerprint only when case is ignored.
    /// </summary>
    internal const string FR = "AX_IXDALIN_FR";
    internal const string FINGERPRINT = "AX_IXDALIN_FINGERPRINT";
}

public static class States
{
    internal const string CONNECTED = "CONNECTED";
    internal const string DISCONNECTED = "DISCONNECTED";
    internal const string UNKNOWN = "UNKNOWN";
    internal const string ONLINE = "ONLINE";
    internal const string OFFLINE = "OFFLINE";
    internal const string EVENT_UNI = "EVENT_UNI";
    internal const string ACCESS_IN = "ACCESS_IN";
    internal const string ACCESS_DENIED = "ACCESS_DENIED";
}
