/*
 * Describes one reader type: its system parameter keys and, from two static methods, the I/O
 * events and outputs it supports, returned as new lists on each call.
 */
using System.Collections.Generic;

namespace dralaria.driver.biosmart2.module.dsdk;

public class RFIDParams
{
    /// <summary>
    /// Keys 10 to 18 match MiniParams by name and number. The last key then jumps to 31, leaving 19
    /// to 30 unnamed here, while MiniParams uses 19 to 25 for other keys.
    /// </summary>
    public enum SystemParametersKeys
    {
        SYS_KEY_RDR_SERIAL = 10,
        SYS_KEY_RDR_TYPE = 11,
        SYS_KEY_RDR_DIRECTION = 12,
        SYS_KEY_RDR_INPUT = 13,
        SYS_KEY_RDR_PASS_ALL = 14,
        SYS_KEY_RDR_ID_LENGTH = 15,
        SYS_KEY_RDR_CLOSE_MODE = 16,
        SYS_KEY_RDR_TRIGGER_MODE = 17,
        SYS_KEY_RDR_VERIFY_FROM_HOST = 18,
        SYS_KEY_RDR_OTHER_IDENT_TYPE = 31,
    }

    public static List<DeviceSDK.IOEvent> SupportedIOEvents()
    {
        return new List<DeviceSDK.IOEvent>
        {
            DeviceSDK.IOEvent.IOE_IDENTIFICATION_SUCCESSED,
            DeviceSDK.IOEvent.IOE_IDENTIFICATION_FAILED,
            DeviceSDK.IOEvent.IOE_DOOR_WAS_NOT_CLOSED,
            DeviceSDK.IOEvent.IOE_HACK_DOOR,
            DeviceSDK.IOEvent.IOE_USER_BLOCKED,
            DeviceSDK.IOEvent.IOE_USER_BLOCKED_SCHEDULE,
            DeviceSDK.IOEvent.IOE_USER_ANTI_PASSBACK
        };
    }

    /// <summary>
    /// Nine outputs, the same as MiniParams.SupportedIOOutputs and in the same order.
    /// </summary>
    public static List<DeviceSDK.IOOut> SupportedIOOutputs()
    {
        return new List<DeviceSDK.IOOut>
        {
            DeviceSDK.IOOut.IOO_LED_RED,
            DeviceSDK.IOOut.IOO_LED_GREEN,
            DeviceSDK.IOOut.IOO_SPEAKER,
            DeviceSDK.IOOut.IOO_RELAY_1,
            DeviceSDK.IOOut.IOO_RELAY_2,
            DeviceSDK.IOOut.IOO_WIEGAND_1,
            DeviceSDK.IOOut.IOO_WIEGAND_2,
            DeviceSDK.IOOut.IOO_RELAY_BUR_1,
            DeviceSDK.IOOut.IOO_RELAY_BUR_2
        };
    }
}
