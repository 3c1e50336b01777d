/*
 * Collects one device type's constants: system parameter keys 0 to 9, the I/O events and outputs
 * it supports, and the values its mode, control and input settings take. The event and output
 * lists are rebuilt as fresh lists on each call.
 */
using System.Collections.Generic;

namespace dralaria.driver.biosmart2.module.dsdk;

public class ProxEParams
{
    public enum SystemParametersKeys
    {
        SYS_KEY_IDENT_MODE = 0,
        SYS_KEY_SHELL_BREAK_CTL = 1,
        SYS_KEY_BREAK_COUNT = 2,
        SYS_KEY_BREAK_TIMER = 3,
        SYS_KEY_DOOR_BREAK_CTL = 4,
        SYS_KEY_FIRE_ALARM_MODE = 5,
        SYS_KEY_RELAY_BLOCK_FROM_HOST = 6,
        SYS_KEY_WOUT_MODE = 7,
        SYS_KEY_BYPASS_MODE = 8,
        SYS_KEY_ACCESS_TYPE = 9,
    }

    /// <summary>
    /// SERVER is 16, not 2 as in the PVWTC2Params and UniPass2Params IDENT_MODE enums. Casting one
    /// of their values to this enum therefore gives an unnamed value.
    /// </summary>
    public enum IDENT_MODE
    {
        LOCAL = 1,
        SERVER = 16
    }

    /// <summary>
    /// Lists case, power supply and fire alarm events, three in all, in a new list on each call, so
    /// callers may change it freely.
    /// </summary>
    public static List<DeviceSDK.IOEvent> SupportedIOEvents()
    {
        return new List<DeviceSDK.IOEvent>
        {
            DeviceSDK.IOEvent.IOE_HACK_CASE,
            DeviceSDK.IOEvent.IOE_POWER_SUPPLY_FAILED,
            DeviceSDK.IOEvent.IOE_FIRE_ALARM
        };
    }

    public static List<DeviceSDK.IOOut> SupportedIOOutputs()
    {
        return new List<DeviceSDK.IOOut>
        {
            DeviceSDK.IOOut.IOO_RELAY_1,
            DeviceSDK.IOOut.IOO_RELAY_2,
            DeviceSDK.IOOut.IOO_RELAY_BUR_1,
            DeviceSDK.IOOut.IOO_RELAY_BUR_2
        };
    }

    public enum SHELL_BREAK_CTL
    {
        OFF = 0,
        ON = 1
    }

    public enum DOOR_BREAK_CTL
    {
        OFF = 0,
        ON = 1
    }

    public enum FIRE_ALARM_MODE
    {
        SENSOR = 0,
        ONCE = 1
    }

    public enum RELAY_BLOCK_FROM_HOST
    {
        TIMER = 0,
        MANUAL = 1
    }

    public enum BYPASS_MODE
    {
        OFF = 0,
        ON = 1
    }

    public enum ACCESS_TYPE
    {
        STANDARD = 0,
        MULTIACCESS = 1,
        GATEWAY = 2,
        ESCORT = 3
    }

    public enum INPUT_ACTIVE_LEVEL
    {
        LOW = 0,
        HIGH = 1
    }

    /// <summary>
    /// Number 4 has no member, so casting 4 to INPUT_EVENT gives a value whose ToString is the
    /// digit 4.
    /// </summary>
    public enum INPUT_EVENT
    {
        NONE = 0,
        BUTTON = 1,
        PASS_SENSOR = 2,
        UNBLOCK_SENSOR = 3,
        POWER_SUPPLY = 5,
        FIRE_ALARM = 6,
        BUTTERY_LOW = 7,
        BREAK_CASE = 8,
        UNIVERSAL = 9
    }

    public enum INPUT_RELAY_NUM
    {
        INPUT_RELAY_NUM_NONE = 0,
        INPUT_RELAY_NUM_1 = 1,
        INPUT_RELAY_NUM_2 = 2,
        INPUT_RELAY_NUM_1_BUR = 3,
        INPUT_RELAY_NUM_2_BUR = 4
    }
}
