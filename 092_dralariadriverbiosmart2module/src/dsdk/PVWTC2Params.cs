/*
 * Gathers the system parameter keys of one device type. Nested enums give the values several of
 * those keys take, such as direction, language, speaker, matching level and RFID mode. Each
 * member's number is its int value.
 */
namespace dralaria.driver.biosmart2.module.dsdk;

public class PVWTC2Params
{
    /// <summary>
    /// Numbers skip 4, 5, 9, 10, 13 to 16, 21, 23 and 24, so a key's number can't be inferred from
    /// its position in the list. SYS_KEY_USER_MAX is 1 here but 0 in BISParams, so keys from
    /// different classes are not interchangeable.
    /// </summary>
    public enum SystemParametersKeys
    {
        SYS_KEY_SERIAL = 0,
        SYS_KEY_USER_MAX = 1,
        SYS_KEY_TEMPLATE_MAX = 2,
        SYS_KEY_USER_EXIST = 3,
        SYS_KEY_TEMPLATES_PER_USER_MAX = 6,
        SYS_KEY_PING_LIVE_MAX = 7,
        SYS_KEY_IDENT_TYPE = 8,
        SYS_KEY_DISPLAY_LANGUAGE = 11,
        SYS_KEY_KEYBOARD_LOCK = 12,
        SYS_KEY_DIRECTION = 17,
        SYS_KEY_SPEAKER_MODE = 18,
        SYS_KEY_IDENT_MODE = 19,
        SYS_KEY_DEFAULT_GROUP_PIN = 20,
        SYS_KEY_VOLUME = 22,
        SYS_KEY_MIN_QUALITY = 25,
        SYS_KEY_MATH_OPTIONS = 26,
        SYS_KEY_PVS_ENROLL_ANTIFAKE = 27,
        SYS_KEY_PVS_MATCHING_LEVEL = 28,
        SYS_KEY_SAVE_LOG_IMAGE = 29,
        SYS_KEY_SAVE_CAMERA_IMAGE = 30,
        SYS_KEY_WALL_TAMPER_ENABLED = 31,
        SYS_KEY_SAVE_ADDITIONAL_TEMPL = 32,
        SYS_KEY_BLOCK_TIMEOUT = 33,
        SYS_KEY_MAX_LEFT = 34,
        SYS_KEY_MAX_RIGHT = 35,
        SYS_KEY_MIN_LEFT = 36,
        SYS_KEY_MIN_RIGHT = 37,
        SYS_KEY_PVS_HAND_KIND = 38,
        SYS_KEY_RFID_MODE = 39,
        SYS_KEY_RFID_UID_ADDR = 40
    }

    public enum RFID_MODE
    {
        RFID_MODE_CARDID = 0,
        RFID_MODE_MEMTEMPLS = 1,
        RFID_MODE_MEMID = 2
    }

    public enum DIRECTION
    {
        DIRECTION_NONE = 0,
        DIRECTION_IN = 1,
        DIRECTION_OUT = 2
    }

    public enum DISPLAY_LANGUAGE
    {
        DISPLAY_LANGUAGE_RU = 0,
        DISPLAY_LANGUAGE_EN = 1,
        DISPLAY_LANGUAGE_CZ = 2,
        DISPLAY_LANGUAGE_DE = 3,
        DISPLAY_LANGUAGE_UA = 4,
        DISPLAY_LANGUAGE_BG = 5,
        DISPLAY_LANGUAGE_PL = 6
    }

    public enum IDENT_TYPE
    {
        IDENT_TYPE_PALM_OR_CARD = 0,
        IDENT_TYPE_PALM_AND_CARD = 1,
        IDENT_TYPE_PALM_OR_PIN = 2,
        IDENT_TYPE_PALM_AND_PIN = 3
    }

    /// <summary>
    /// The values decide the meaning, not the declaration order: ON is 1 and OFF is 0.
    /// </summary>
    public enum KEYBOARD_LOCK
    {
        KEYBOARD_LOCK_ON = 1,
        KEYBOARD_LOCK_OFF = 0
    }

    public enum SPEAKER_MODE
    {
        SPEAKER_MODE_BEEP = 0,
        SPEAKER_MODE_BEEP_KEY_OFF = 1,
        SPEAKER_MODE_SPEAKER = 2,
        SPEAKER_MODE_SPEAKER_KEY_OFF = 3,
        SPEAKER_MODE_OFF = 4
    }


    /// <summary>
    /// Values 1, 2, 4 and 8 are separate bits, but the enum has no Flags attribute, so a
    /// combination such as 5 has no named member and prints as the number.
    /// </summary>
    public enum MATH_OPTIONS
    {
        MATH_OPTIONS_DISABLED = 0,
        MATH_OPTIONS_ANTIFAKE = 1,
        MATH_OPTIONS_ANTIFAKE_WAHITEPAPER = 2,
        MATH_OPTIONS_MATCH_BOTH = 4,
        MATH_OPTIONS_MATCH_FULL = 8
    }

    public enum PVS_ENROLL_ANTIFAKE
    {
        PVS_ENROLL_ANTIFAKE_ON = 1,
        PVS_ENROLL_ANTIFAKE_OFF = 0
    }

    /// <summary>
    /// Numbers rise as the named level falls: HIGHEST is 0, NORMAL is 2 and LOWEST_2 is 5. So level
    /// &lt;= NORMAL holds for HIGHEST, HIGH and NORMAL.
    /// </summary>
    public enum PVS_MATCHING_LEVEL
    {
        PVS_MATCHING_LEVEL_HIGHEST = 0,
        PVS_MATCHING_LEVEL_HIGH = 1,
        PVS_MATCHING_LEVEL_NORMAL = 2,
        PVS_MATCHING_LEVEL_LOW = 3,
        PVS_MATCHING_LEVEL_LOWEST = 4,
        PVS_MATCHING_LEVEL_LOWEST_2 = 5
    }

    public enum SAVE_LOG_IMAGE
    {
        SAVE_LOG_IMAGE_OFF = 0,
        SAVE_LOG_IMAGE_ON = 1
    }

    public enum SAVE_CAMERA_IMAGE
    {
        SAVE_CAMERA_IMAGE_OFF = 0,
        SAVE_CAMERA_IMAGE_ON = 1
    }

    public enum WALL_TAMPER_ENABLED
    {
        WALL_TAMPER_ENABLED_ON = 1,
        WALL_TAMPER_ENABLED_OFF = 0
    }

    public enum SAVE_ADDITIONAL_TEMPL
    {
        SAVE_ADDITIONAL_TEMPL_OFF = 0,
        SAVE_ADDITIONAL_TEMPL_ON = 1
    }

    /// <summary>
    /// Same members and numbers as UniPass2Params.IDENT_MODE, while ProxEParams.IDENT_MODE uses 1
    /// and 16. An int must be cast to the enum of the class it came from.
    /// </summary>
    public enum IDENT_MODE
    {
        IDENT_MODE_NETWORK = 0,
        IDENT_MODE_LOCAL = 1,
        IDENT_MODE_SERVER = 2
    }

    public enum PVS_HAND_KIND
    {
        PVS_HAND_KIND_OFF = 0,
        PVS_HAND_KIND_ON = 1
    }
}
