namespace dralaria.driver.biosmart2.module.dsdk;

/// <summary>
/// Settings for the Quasar device; the inline comments give each value's size as ":n", so the PIN
/// takes 32 and the others 1.
/// </summary>
public class QuasarParams
{
    public enum SystemParametersKeys
    {
        SYS_KEY_WORK_MODE = 0, //:1; // рабочий режим
        SYS_KEY_PIN_LENGTH = 1, //:1; // длина пинкода
        SYS_KEY_PIN = 2, //:32; // пинкод
        SYS_KEY_MATCHING_LEVEL = 3, //:1; // степень совпадения
        /// <summary>
        /// RELAY and RELAY_INTERVAL are marked obsolete; the interval counts tens of seconds, so 3
        /// means 30 seconds.
        /// </summary>
        SYS_KEY_RELAY = 8, //:1; // управление реле (устарело)
        SYS_KEY_RELAY_INTERVAL = 9, //:1; // длительность управления реле1 - десятки секунд (устарело)
        /// <summary>
        /// Keys 10 to 14 and 15 to 19 form two matching blocks of five, one for each Wiegand
        /// channel, so the second channel is always the first plus 5.
        /// </summary>
        SYS_KEY_WIEGAND0_DIRECTION = 10, //:1; // направление wiegand 1
        SYS_KEY_WIEGAND0_MODE = 11, //:1; // формат wiegand1
        SYS_KEY_WIEGAND0_PULSE = 12, //:1; // длительность импульсов wiegand 1
        SYS_KEY_WIEGAND0_INTERVAL = 13, //:1; // пауза между импульсами wiegand1
        SYS_KEY_WIEGAND0_TYPE = 14, //:1; // тип данных в формате wiegand1
        SYS_KEY_WIEGAND1_DIRECTION = 15, //:1; // направление wiegand1
        SYS_KEY_WIEGAND1_MODE = 16, //:1; // формат wiegand1
        SYS_KEY_WIEGAND1_PULSE = 17, //:1; // длительность импульсов wiegand1
        SYS_KEY_WIEGAND1_INTERVAL = 18, //:1; // пауза между импульсами wiegand1
        SYS_KEY_WIEGAND1_TYPE = 19, //:1; // тип данных в формате wiegand1
        SYS_KEY_IDENT_MODE = 20, //:1; // режим идентификиции
        SYS_KEY_DIRECTION = 21, //:1; // направление прохода
        SYS_KEY_MATH_TYPE = 22 //:1; // тип математики
    }

    public enum IDENT_MODE
    {
        IDENT_MODE_LOCAL = 0,
        IDENT_MODE_SERVER = 1
    }

    public enum WORK_MODE
    {
        WORK_MODE_FACE = 0,
        WORK_MODE_ENTER_EXIT = 1,
        WORK_MODE_RTLAB = 2,
        WORK_MODE_CARD_AND_FACE = 3,
        WORK_MODE_REST = 4,
        WORK_MODE_REST_RT = 5,
        WORK_MODE_REST_BF = 6,
        /// <summary>
        /// 256 is beyond one byte, even though WORK_MODE is marked ":1".
        /// </summary>
        WORK_MODE_ENTER_EXIT_CABINET = 256
    }

    public enum DIRECTION
    {
        DIRECTION_NONE = 0,
        DIRECTION_IN = 1,
        DIRECTION_OUT = 2
    }

    /// <summary>
    /// The order is not monotonic: NORMAL is 0, the stricter levels are 1 and 2, and the looser
    /// levels are 3 and 4.
    /// </summary>
    public enum MATCHING_LEVEL
    {
        MATCHING_LEVEL_NORMAL = 0,
        MATCHING_LEVEL_HIGH = 1,
        MATCHING_LEVEL_HIGEST = 2,
        MATCHING_LEVEL_LOW = 3,
        MATCHING_LEVEL_LOWEST = 4
    }

    public enum RELAY
    {
        RELAY_NONE = 0,
        RELAY_RELAY1 = 1,
        RELAY_RELAY2 = 2
    }

    /// <summary>
    /// The values do not follow bit width: W64 is 8, and W50, W56 and W58 come after it as 9 to 11.
    /// </summary>
    public enum WIEGAND_MODE
    {
        WIEGAND_MODE_NONE = 0, // выключен
        WIEGAND_MODE_W26 = 1, // w26
        WIEGAND_MODE_W32 = 2, // w32
        WIEGAND_MODE_W34 = 3, // w34
        WIEGAND_MODE_W37 = 4, // w37
        WIEGAND_MODE_W40 = 5, // w40
        WIEGAND_MODE_W42 = 6, // w42
        WIEGAND_MODE_W48 = 7, // w48
        WIEGAND_MODE_W64 = 8, // w64
        WIEGAND_MODE_W50 = 9,
        WIEGAND_MODE_W56 = 10,
        WIEGAND_MODE_W58 = 11
    }

    /// <summary>
    /// OUT is 1 and IN is 2, the reverse of the pass DIRECTION enums.
    /// </summary>
    public enum WIEGAND_DIRECTION
    {
        WIEGAND_DIR_NONE = 0, // выключен
        WIEGAND_DIR_OUT = 1, // выход
        WIEGAND_DIR_IN = 2 // вход
    }

    public enum WIEGAND_TYPE
    {
        WIEGAND_TYPE_CARD = 0, // карта
        WIEGAND_TYPE_BSID = 1 // биоид
    }

    public enum MATH_TYPE
    {
        MATH_TYPE_BIOSMART = 0,
        MATH_TYPE_3DIVI = 1
    }
}
