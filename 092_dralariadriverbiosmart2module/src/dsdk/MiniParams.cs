/*
 * Groups the constants for one device type. Two static methods list the I/O events and outputs it
 * supports, and a nested enum gives its system parameter keys, numbered 10 to 25.
 */
using System.Collections.Generic;
using static dralaria.driver.biosmart2.module.dsdk.DeviceSDK;

namespace dralaria.driver.biosmart2.module.dsdk;

public class MiniParams
{
    /// <summary>
    /// Builds a new list of seven events on every call, so a caller can add or remove items without
    /// changing what later calls return.
    /// </summary>
    public static List<IOEvent> SupportedIOEvents()
    {
        return new List<IOEvent>
        {
            IOEvent.IOE_IDENTIFICATION_SUCCESSED,
            IOEvent.IOE_IDENTIFICATION_FAILED,
            IOEvent.IOE_DOOR_WAS_NOT_CLOSED,
            IOEvent.IOE_HACK_DOOR,
            IOEvent.IOE_USER_BLOCKED,
            IOEvent.IOE_USER_BLOCKED_SCHEDULE,
            IOEvent.IOE_USER_ANTI_PASSBACK
        };
    }

    public static List<IOOut> SupportedIOOutputs()
    {
        return new List<IOOut>
        {
            IOOut.IOO_LED_RED,
            IOOut.IOO_LED_GREEN,
            IOOut.IOO_SPEAKER,
            IOOut.IOO_RELAY_1,
            IOOut.IOO_RELAY_2,
            IOOut.IOO_WIEGAND_1,
            IOOut.IOO_WIEGAND_2,
            IOOut.IOO_RELAY_BUR_1,
            IOOut.IOO_RELAY_BUR_2
        };
    }

    /// <summary>
    /// Keys 10 to 18 have the same names and numbers as in RFIDParams, but the two enums are
    /// separate types, so comparing members across them needs a cast.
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
        SYS_KEY_RDR_MINI_IDENT_TYPE = 19,
        SYS_KEY_RDR_MINI_SENSOR_TYPE = 20,
        SYS_KEY_RDR_MINI_SCAN_FAR = 21,
        SYS_KEY_RDR_MINI_SCAN_FINGER_ROTATE = 22,
        SYS_KEY_RDR_MINI_SCAN_SPEED = 23,
        SYS_KEY_RDR_MINI_SENSITIVITY = 24,
        SYS_KEY_RDR_MINI_RFID_ENABLED = 25
    }
}
