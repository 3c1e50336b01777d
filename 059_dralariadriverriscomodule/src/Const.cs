/*
 * Holds the string vocabulary the RISCO driver shares: unit type names, settings keys, event ids,
 * command names and state names. The per-type arrays group these names, so one InternalType value
 * selects both the commands a unit accepts, through GetAllowedCmds, and the states Utils creates
 * for it. The Get*AlarmLevel methods turn one active state name into Failure or Normal. Utils
 * chooses among them using the same type strings, and any name a mapping does not list falls
 * through to Normal.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System;

namespace dralaria.driver.risco.module;

public static class Const
{
    public const string BRAND = "RISCO";
    public const string MODEL = "LightSys";
    public const string VERSION = "1.0.0";

    /// <summary>
    /// Also the configuration section key: RISCODI registers the driver's services only when a
    /// top-level section with exactly this name exists.
    /// </summary>
    public const string ASM_NAME = "dralaria.driver.risco";
    public const int LOG_ID = 114;


    /// <summary>
    /// InternalType values that select a unit's command list, state list and alarm mapping; any
    /// other value makes GetAllowedCmds and the Utils state methods throw.
    /// </summary>
    public const string TYPE_DEVICE = "AX_RISCO_DEVICE";
    public const string TYPE_ZONE = "AX_RISCO_ZONE";
    public const string TYPE_PART = "AX_RISCO_PART";
    public const string TYPE_OUTPUT = "AX_RISCO_OUTPUT";

    /// <summary>
    /// Keys read from a unit's settings; RISCOUnit reads PRM_NUMBER as an int in its constructor.
    /// </summary>
    public const string PRM_DEVICE_IP = "device_ip";
    public const string PRM_DEVICE_PORT = "device_port";
    public const string PRM_DEVICE_ACCESS_CODE = "device_access_code";
    public const string PRM_NUMBER = "number";

    /// <summary>
    /// Event ids, which Utils.CreateEvent also turns into the localizer key for each event's name.
    /// </summary>
    public const string EVT_OPERATION_EXECUTING = "OPERATION_EXECUTING";
    public const string EVT_OPERATION_DONE = "OPERATION_DONE";
    public const string EVT_CONNECTED = "CONNECTED";
    public const string EVT_DISCONNECTED = "DISCONNECTED";
    public const string EVNT_PRM_OPERATION_ID = "operation_id";
    public const string EVNT_PRM_OPERATION_NAME = "operation_name";
    public const string EVNT_PRM_OPERATION_ERR = "operation_error";


    /// <summary>
    /// GetAllowedCmds returns these same array instances, not copies, so writing into one changes
    /// it for every later caller. GARM1 to GARM4 appear in both the device and the part lists.
    /// </summary>
    public readonly static string[] CMD_ALL_DEVICE = ["ARM", "STAY", "DISARM", "GARM1", "GARM2", "GARM3", "GARM4"];
    public readonly static string[] CMD_ALL_ZONE = ["ZBYPAS"];
    public readonly static string[] CMD_ALL_PART = ["ARMP", "STAYP", "DISARMP", "GARM1", "GARM2", "GARM3", "GARM4"];
    public readonly static string[] CMD_ALL_OUTPUT = ["ACTIVATE", "DEACTIVATE"];


    /// <summary>
    /// Same text as the CMD_ALL entries above, which are written as literals rather than built from
    /// these constants.
    /// </summary>
    public const string CMD_ARM = "ARM";
    public const string CMD_STAY = "STAY";
    public const string CMD_DISARM = "DISARM";
    public const string CMD_GARM1 = "GARM1";
    public const string CMD_GARM2 = "GARM2";
    public const string CMD_GARM3 = "GARM3";
    public const string CMD_GARM4 = "GARM4";
    public const string CMD_ZBYPAS = "ZBYPAS";
    public const string CMD_ARMP = "ARMP";
    public const string CMD_STAYP = "STAYP";
    public const string CMD_DISARMP = "DISARMP";
    public const string CMD_ACTIVATE = "ACTIVATE";
    public const string CMD_DEACTIVATE = "DEACTIVATE";

    /// <summary>
    /// Utils lowercases a state name and prefixes "st_" for its localized label, so ST_NOT_READY
    /// looks up "st_not_ready". The switches and Contains use ordinary string equality, so names
    /// match case-sensitively.
    /// </summary>
    public const string ST_UNKNOWN = "UNKNOWN";
    public const string ST_ARMED = "ARMED";
    public const string ST_HOME = "HOME";
    public const string ST_DISARMED = "DISARMED";
    public const string ST_TAMPER = "TAMPER";
    public const string ST_TROUBLE = "TROUBLE";
    public const string ST_IGNORED = "IGNORED";
    public const string ST_EXIST = "EXIST";
    public const string ST_NOT_EXIST = "NOT_EXIST";
    public const string ST_NOT_READY = "NOT_READY";
    public const string ST_READY = "READY";
    public const string ST_ALARM = "ALARM";
    public const string ST_DURESS = "DURESS";
    public const string ST_CODE = "CODE";
    public const string ST_PANIC = "PANIC";
    public const string ST_FIRE = "FIRE";
    public const string ST_MEDICAL = "MEDICAL";
    public const string ST_OPEN_ALARM = "OPEN_ALARM";
    public const string ST_RESET = "RESET";
    public const string ST_NO_ACTIVITY = "NO_ACTIVITY";
    public const string ST_ARMED_1 = "ARMED_1";
    public const string ST_ARMED_2 = "ARMED_2";
    public const string ST_ARMED_3 = "ARMED_3";
    public const string ST_ARMED_4 = "ARMED_4";
    public const string ST_INVALID = "INVALID";
    public const string ST_OPEN = "OPEN";
    public const string ST_LOST = "LOST";
    public const string ST_SOAK_TEST_TROUBLE = "SOAK_TEST_TROUBLE";
    public const string ST_TWENTY_FOUR_HOUR = "TWENTY_FOUR_HOUR";
    public const string ST_NOT_USED = "NOT_USED";

    public const string ST_NORMAL = "NORMAL";
    public const string ST_DISCONNECTED = "DISCONNECTED";
    public const string ST_BATTERY = "BATTERY";
    public const string ST_POWER = "POWER";
    public const string ST_CONNECTION = "CONNECTION";
    public const string ST_PHONE = "PHONE";
    public const string ST_CLOCK = "CLOCK";
    public const string ST_DEFAULT_SW = "DEFAULT_SW";
    public const string ST_MS1 = "MS1";
    public const string ST_MS2 = "MS2";
    public const string ST_MS3 = "MS3";
    public const string ST_THREE_MIN_BYPASS = "THREE_MIN_BYPASS";
    public const string ST_WALK_TEST = "WALK_TEST";
    public const string ST_AUX = "AUX";
    public const string ST_RS485 = "RS485";
    public const string ST_ANNUNCIATOR_FAULT = "ANNUNCIATOR_FAULT";
    public const string ST_ANNUNCIATOR_TAMPER = "ANNUNCIATOR_TAMPER";
    public const string ST_SERVICE_EXPIRED = "SERVICE_EXPIRED";
    public const string ST_PAYMENT_EXPIRED = "PAYMENT_EXPIRED";
    public const string ST_SERVICE_MODE = "SERVICE_MODE";
    public const string ST_DUAL_PATH = "DUAL_PATH";

    public const string ST_ACTIVE = "ACTIVE";
    public const string ST_NOT_ACTIVE = "NOT_ACTIVE";

    /// <summary>
    /// Each ST_ALL list is the full set of states UpdateAllStates writes for units of the matching
    /// type, in this order; a name missing here is never set, even when passed as active. TAMPER
    /// and BATTERY appear for both devices and zones, TROUBLE for both zones and parts.
    /// </summary>
    public readonly static string[] ST_ALL_DEVICE = [ST_UNKNOWN, ST_DISCONNECTED, ST_NORMAL, ST_BATTERY, ST_POWER, ST_PHONE, ST_CLOCK,
                                                    ST_DEFAULT_SW, ST_MS1, ST_MS2, ST_MS3, ST_TAMPER, ST_THREE_MIN_BYPASS, ST_WALK_TEST,
                                                    ST_AUX, ST_RS485, ST_ANNUNCIATOR_FAULT, ST_ANNUNCIATOR_TAMPER, ST_SERVICE_EXPIRED, ST_PAYMENT_EXPIRED,
                                                    ST_SERVICE_MODE, ST_DUAL_PATH];

    public readonly static string[] ST_ALL_ZONE = [ST_UNKNOWN, ST_OPEN, ST_ARMED, ST_DISARMED, ST_ALARM, ST_TAMPER, ST_TROUBLE, ST_LOST, ST_BATTERY, 
                                                    ST_IGNORED, ST_CONNECTION, ST_SOAK_TEST_TROUBLE, ST_TWENTY_FOUR_HOUR, ST_NOT_USED, ST_INVALID];

    public readonly static string[] ST_ALL_PART = [ST_UNKNOWN, ST_ALARM, ST_DURESS, ST_CODE, ST_FIRE, ST_PANIC, ST_MEDICAL, ST_ARMED, ST_HOME, ST_READY, 
                                                    ST_NOT_READY, ST_OPEN_ALARM, ST_RESET, ST_NO_ACTIVITY, ST_ARMED_1, ST_ARMED_2, ST_ARMED_3, ST_ARMED_4, ST_TROUBLE,
                                                    ST_NOT_EXIST, ST_INVALID];
    public readonly static string[] ST_ALL_OUTPUT = [ST_UNKNOWN, ST_ACTIVE, ST_NOT_ACTIVE];

    /// <summary>
    /// The first arm lists failures and the second lists Normal states; the default arm also gives
    /// Normal. So "WALK_TEST" and the unlisted "EXIST" both yield Normal, while "POWER" yields
    /// Failure.
    /// </summary>
    public static AlarmLevel GetDeviceAlarmLevel(string state)
    {
        return state switch
        {
            ST_UNKNOWN or ST_BATTERY or ST_DISCONNECTED or ST_POWER or ST_PHONE or 
            ST_CLOCK or ST_RS485 or ST_DEFAULT_SW or ST_MS1 or ST_MS2 or ST_MS3 or ST_AUX or ST_TAMPER or ST_ANNUNCIATOR_FAULT 
            or ST_ANNUNCIATOR_TAMPER or ST_SERVICE_EXPIRED or ST_PAYMENT_EXPIRED => AlarmLevel.Failure,
            ST_SERVICE_MODE or ST_NORMAL or ST_THREE_MIN_BYPASS or ST_WALK_TEST or ST_DUAL_PATH => AlarmLevel.Normal,
            _ => AlarmLevel.Normal
        };
    }

    /// <summary>
    /// For zones, OPEN and ALARM count as failures along with UNKNOWN, TAMPER and LOST, while
    /// ARMED, DISARMED and IGNORED are Normal.
    /// </summary>
    public static AlarmLevel GetZoneAlarmLevel(string state)
    {
        return state switch
        {
            ST_UNKNOWN or ST_TROUBLE or ST_BATTERY or ST_OPEN or ST_TAMPER or ST_SOAK_TEST_TROUBLE or ST_LOST or ST_ALARM or ST_CONNECTION => AlarmLevel.Failure,
            ST_IGNORED or ST_INVALID or ST_ARMED or ST_NOT_USED or ST_DISARMED => AlarmLevel.Normal,
            _ => AlarmLevel.Normal
        };
    }

    /// <summary>
    /// For parts, alarm kinds such as DURESS, FIRE and NO_ACTIVITY are failures, while arming
    /// states, NOT_READY and NOT_EXIST are Normal.
    /// </summary>
    public static AlarmLevel GetPartAlarmLevel(string state)
    {
        return state switch
        {
            ST_UNKNOWN or ST_ALARM or ST_DURESS or ST_CODE or ST_FIRE or ST_PANIC or ST_MEDICAL or ST_TROUBLE or ST_OPEN_ALARM or ST_NO_ACTIVITY => AlarmLevel.Failure,
            ST_ARMED or ST_HOME or ST_READY or ST_NOT_READY or ST_RESET or ST_ARMED_1 or ST_ARMED_2 or ST_ARMED_3 or ST_ARMED_4 or ST_NOT_EXIST or ST_INVALID => AlarmLevel.Normal,
            _ => AlarmLevel.Normal
        };
    }

    /// <summary>
    /// With only the default arm, ACTIVE, NOT_ACTIVE and even UNKNOWN all map to Normal.
    /// </summary>
    public static AlarmLevel GetOutputAlarmLevel(string state)
    {
        return state switch
        {
            _ => AlarmLevel.Normal
        };
    }

    /// <summary>
    /// Gets the allowed commands for a specific unit based on its internal type.
    /// </summary>
    /// <param name="unit">Unit.</param>
    /// <returns>The list of commands in the unit.</returns>
    /// <exception cref="System.Exception">Raised when the unit type is not recognized</exception>
    public static string[] GetAllowedCmds(this IUnit unit)
    {
        // A null unit gives a null type here rather than a NullReferenceException, so it reaches
        // the default arm and throws with no type name appended.
        return unit?.InternalType switch
        {
            TYPE_DEVICE => CMD_ALL_DEVICE,
            TYPE_ZONE => CMD_ALL_ZONE,
            TYPE_PART => CMD_ALL_PART,
            TYPE_OUTPUT => CMD_ALL_OUTPUT,
            _ => throw new Exception("Unknonw type " + unit?.InternalType),
        };
    }
}
