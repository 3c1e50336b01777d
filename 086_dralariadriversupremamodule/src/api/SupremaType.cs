/*
 * Numeric device-model codes for Suprema hardware, with UNKNOWN as the zero default. Several names
 * share a value: CORE_STATION and CORESTATION_40 are both 14. Enum.ToString on a shared value may
 * return either name. RS485_SLAVE sits apart at 128.
 */
namespace dralaria.driver.suprema.module.api;

public enum SupremaType
{
    UNKNOWN = 0,

    BIOENTRY_PLUS = 1,
    BIOENTRY_W = 2,
    BIOLITE_NET = 3,

    XPASS = 4,
    XPASS_S2 = 5,

    /// <summary>
    /// ENTRY_MAX equals XPASS_S2 (5), so the model codes 1 through 5 all compare at or below it.
    /// </summary>
    ENTRY_MAX = 5,

    SECURE_IO_2 = 6,
    DOOR_MODULE_20 = 7,
    BIOSTATION_2 = 8,
    BIOSTATION_A2 = 9,
    FACESTATION_2 = 10,
    IO_DEVICE = 11,
    BIOSTATION_L2 = 12,

    BIOENTRY_W2 = 13,

    RS485_SLAVE = 128,

    CORE_STATION = 14,

    CORESTATION_40 = 14,
    OUTPUT_MODULE = 15,
    INPUT_MODULE = 16,
    BIOENTRY_P2 = 17,
    BIOLITE_N2 = 18,

    XPASS2 = 19,
    XPASS_S3 = 20,

    BIOENTRY_R2 = 21,

    XPASS_D2 = 22,
    DOOR_MODULE_21 = 23,
    XPASS_D2_KEYPAD = 24,
    FACELITE = 25,
    XPASS2_KEYPAD = 26,

    XPASS_D2_REV = 27,
    XPASS_D2_KEYPAD_REV = 28,

    FACESTATION_F2_FP = 29,
    FACESTATION_F2 = 30,
    XSTATION_2_QR = 31,
    XSTATION_2 = 32,
    IM_120 = 33,
    XSTATION_2_FP = 34,
    BIOSTATION_3 = 35
}
