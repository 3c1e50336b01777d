namespace dralaria.driver.lpa.module.consts;

/// <summary>
/// Unit states names
/// </summary>
public static class LpaStates
{
    #region Public fields
    
    /// <summary>
    /// Idle name
    /// </summary>
    public static string IDLE = "STATE_IDLE";
    
    /// <summary>
    /// Intercom name
    /// </summary>
    public static string INTERCOM = "STATE_INTERCOM";
    
    /// <summary>
    /// Monitor name
    /// </summary>
    public static string MONITOR = "STATE_MONITOR";
    
    /// <summary>
    /// Broadcast name
    /// </summary>
    public static string BROADCAST = "STATE_BROADCAST";
    
    /// <summary>
    /// Conference name
    /// </summary>
    public static string CONFERENCE = "STATE_CONFERENCE";
    
    /// <summary>
    /// Connected name
    /// </summary>
    public static string CONNECTED = "STATE_CONNECTED";

    /// <summary>
    /// Disconnected name
    /// </summary>
    public static string DISCONNECTED = "STATE_DISCONNECTED";

    /// <summary>
    /// Receiver name
    /// </summary>
    public static string RECEIVER = "STATE_RECEIVER";

    /// <summary>
    /// Initiator name
    /// </summary>
    public static string INITIATOR = "STATE_INITIATOR";

    /// <summary>
    /// Offline name
    /// </summary>
    public static string OFFLINE = "STATE_OFFLINE";

    /// <summary>
    /// XC terminal name
    /// </summary>
    public static string XC_TERMINAL = "STATE_XC_TERMINAL";

    /// <summary>
    /// NAS terminal name
    /// </summary>
    public static string NAS_TERMINAL = "STATE_NAS_TERMINAL";

    /// <summary>
    /// Sip terminal name
    /// </summary>
    public static string SIP_TERMINAL = "STATE_SIP_TERMINAL";

    /// <summary>
    /// Android app name
    /// </summary>
    public static string ANDROID_APP = "STATE_ANDROID_APP";

    /// <summary>
    /// Ios app name
    /// </summary>
    public static string IOS_APP = "STATE_IOS_APP";

    /// <summary>
    /// Windows app name
    /// </summary>
    public static string WINDOWS_APP = "STATE_WINDOWS_APP";

    /// <summary>
    /// TS pickup terminal name
    /// </summary>
    public static string TS_PICKUP_TERMINAL = "STATE_TS_PICKUP_TERMINAL";

    /// <summary>
    /// Unknown name
    /// </summary>
    public static string UNKNOWN = "STATE_UNKNOWN";

    /// <summary>
    /// Alarm I/O input name
    /// </summary>
    public static string ALARM_IO_INPUT = "STATE_ALARM_IO_INPUT";

    /// <summary>
    /// Alarm Tamper name
    /// </summary>
    public static string ALARM_TAMPER = "STATE_ALARM_TAMPER";

    /// <summary>
    /// Alarm Loop detection name
    /// </summary>
    public static string ALARM_LOOP_DETECTION = "STATE_ALARM_LOOP_DETECTION";

    /// <summary>
    /// Alarm Noise name
    /// </summary>
    public static string ALARM_NOISE = "STATE_ALARM_NOISE";

    /// <summary>
    /// Alarm Patrol name
    /// </summary>
    public static string ALARM_PATROL = "STATE_ALARM_PATROL";

    /// <summary>
    /// Alarm I/O type name
    /// </summary>
    public static string ALARM_IO_OUTPUT = "STATE_ALARM_IO_OUTPUT";

    /// <summary>
    /// Alarm PA type name
    /// </summary>
    public static string ALARM_POWER_AMPLIFIER = "STATE_ALARM_POWER_AMPLIFIER";

    /// <summary>
    /// Alarm Partition fail type name
    /// </summary>
    public static string ALARM_PARTITION = "STATE_ALARM_PARTITION";

    /// <summary>
    /// Alarm Power fail type name
    /// </summary>
    public static string ALARM_POWER = "STATE_ALARM_POWER";

    /// <summary>
    /// Alarm Short circuit type name
    /// </summary>
    public static string ALARM_SHORT_CIRCUIT = "STATE_ALARM_SHORT_CIRCUIT";

    /// <summary>
    /// Alarm Open circuit type name
    /// </summary>
    public static string ALARM_OPEN_CIRCUIT = "STATE_ALARM_OPEN_CIRCUIT";

    /// <summary>
    /// Alarm Grounding type name
    /// </summary>
    public static string ALARM_GROUNDING = "STATE_ALARM_GROUNDING";

    /// <summary>
    /// Alarm Keywords type name
    /// </summary>
    public static string ALARM_KEYWORDS = "STATE_ALARM_KEYWORDS";

    /// <summary>
    /// Alarm Pickup type name
    /// </summary>
    public static string ALARM_PICKUP = "STATE_ALARM_PICKUP";

    /// <summary>
    /// Alarm Power failure type name
    /// </summary>
    public static string ALARM_POWER_FAILURE = "STATE_ALARM_POWER_FAILURE";

    /// <summary>
    /// Alarm Shift type name
    /// </summary>
    public static string ALARM_SHIFT = "STATE_ALARM_SHIFT";

    /// <summary>
    /// Alarm Unknown type name
    /// </summary>
    public static string ALARM_UNKNOW = "STATE_ALARM_UNKNOW"; 

    /// <summary>
    /// Busy name
    /// </summary>
    public static string BUSY = "STATE_BUSY";

    #endregion
}
