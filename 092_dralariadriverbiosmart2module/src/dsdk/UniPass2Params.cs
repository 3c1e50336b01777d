/*
 * Names one device type's system parameter keys and the values of its work model, direction, math
 * option and identification mode settings.
 */
namespace dralaria.driver.biosmart2.module.dsdk;

public class UniPass2Params
{
    /// <summary>
    /// Numbers skip 9 and 10. Keys that share a name with PVWTC2Params differ in number, for
    /// example SYS_KEY_DIRECTION is 8 here and 17 there.
    /// </summary>
    public enum SystemParametersKeys
    {
        SYS_KEY_SERIAL = 0,
        SYS_KEY_USER_MAX = 1,
        SYS_KEY_TEMPLATE_MAX = 2,
        SYS_KEY_USER_EXIST = 3,
        SYS_KEY_TEMPLATES_PER_USER_MAX = 4,
        SYS_KEY_PING_LIVE_MAX = 5,
        SYS_KEY_IGNORE_TEMPLATE = 6,
        SYS_KEY_SCAN_TIMEOUT = 7,
        SYS_KEY_DIRECTION = 8,
        SYS_KEY_WORK_MODEL = 11,
        SYS_KEY_PVS_MATH_OPTION = 12,
        SYS_KEY_SAVE_LOG_IMAGE = 13,
        SYS_KEY_IDENT_MODE = 14,
        SYS_KEY_PROTOCOL_VERSION = 15
    }

    public enum WORK_MODEL
    {
        WORK_MODEL_PALM_OR_CARD = 0,
        WORK_MODEL_TURNSTILE_SIMPLE = 1,
        WORK_MODEL_TURNSTILE_WITH_SENSORS = 2,
        WORK_MODEL_CARD_AND_PALM = 3,
        WORK_MODEL_TEMPLATE_ON_CARD = 4,
        WORK_MODEL_CARD_AND_PALM_AND_WIEGAND_OUT = 5
    }

    public enum DIRECTION
    {
        DIRECTION_NONE = 0,
        DIRECTION_IN = 1,
        DIRECTION_OUT = 2
    }

    /// <summary>
    /// Same members and numbers as PVWTC2Params.MATH_OPTIONS, so a value can move between the two
    /// by casting through int.
    /// </summary>
    public enum MATH_OPTIONS
    {
        MATH_OPTIONS_DISABLED = 0,
        MATH_OPTIONS_ANTIFAKE = 1,
        MATH_OPTIONS_ANTIFAKE_WAHITEPAPER = 2,
        MATH_OPTIONS_MATCH_BOTH = 4,
        MATH_OPTIONS_MATCH_FULL = 8
    }

    public enum IDENT_MODE
    {
        IDENT_MODE_NETWORK = 0,
        IDENT_MODE_LOCAL = 1,
        IDENT_MODE_SERVER = 2
    }
}
