/*
 * Holds the string and number constants the Trezor K-2 driver module shares, grouped into nested
 * static classes by role. Some groups hold lower-case or spaced phrases, and some of these come in
 * English and Russian pairs. Other groups hold upper-case tokens for actions, events, states and
 * object types. Nothing here runs or holds mutable logic, so the only rule between groups is that
 * matching values must stay spelled alike.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.trezor2.module;

public static class Consts
{
    /// <summary>
    /// These are const, so the compiler copies their values into every assembly that reads them;
    /// changing one means rebuilding those callers too.
    /// </summary>
    public const string BRAND   = "Trezor";
    public const string MODEL   = "K-2";
    public const string VERSION = "1.0.0";
    public const string ASM     = "dralaria.driver.trezor2";

    /// <summary>
    /// A count of consecutive failures, with three as the set limit; the code that counts them is
    /// not in this file.
    /// </summary>
    public const int MAX_CONSECUTIVE_HEALTH_FAILURES = 3;

    /// <summary>
    /// EventId is a struct and cannot be const, so it is static readonly; number and name travel
    /// together on every log entry that passes it.
    /// </summary>
    public static readonly EventId LOG_ID = new(169, "trezor2");

    public static class ApiLanguages
    {
        public const           string   DEFAULT   = "en";
        /// <summary>
        /// DEFAULT is also the first entry here, and "ru" matches the _RU suffix used on the paired
        /// constants below.
        /// </summary>
        public static readonly string[] SUPPORTED = { "en", "ru" };
    }

    public static class Actions
    {
        /// <summary>
        /// Actions.ARM, Events.ARM and States.ARM all hold "ARM", so a bare string cannot tell
        /// which group it came from; callers must know the context.
        /// </summary>
        public const string HANDLE_ALARM = "HANDLE_ALARM";
        public const string ARM          = "ARM";
        public const string DISARM       = "DISARM";
        public const string ENABLE       = "ENABLE";
        public const string DISABLE      = "DISABLE";
    }

    /// <summary>
    /// Each phrase here has an upper-case counterpart in States, for example "unable to connect"
    /// beside UNABLE_CONNECT, whose spelling differs from this field's name.
    /// </summary>
    public static class ApiCircleStatuses
    {
        public const string NORMAL           = "normal";
        public const string BROKEN           = "broken";
        public const string UNABLE_TO_CONNECT = "unable to connect";
        public const string NOT_CONNECTED    = "not connected";
        public const string NO_DEVICES       = "no devices";
        public const string DEVICE_LOST      = "device lost";
        public const string DEVICE_PROBLEM   = "device problem";
        public const string DEVICES_FINDING  = "devices finding";
    }

    public static class ApiCommands
    {
        public const string RUN_COMMAND = "RunCommand";
        public const string ENABLE      = "enable";
        public const string DISABLE     = "disable";
    }

    /// <summary>
    /// Every English entry has a _RU twin except BLOCK_OPENING, which stands alone in English.
    /// </summary>
    public static class ApiEventTypes
    {
        public const string ALARM               = "alarm";
        public const string ALARM_RU            = "Тревога";
        public const string NORMAL_STATE        = "normal state";
        public const string NORMAL_STATE_RU     = "Нормальное состояние";
        public const string DEVICE_MISSING      = "device missing";
        public const string DEVICE_MISSING_RU   = "Устройство отсутствует";
        public const string DEVICE_FOUND        = "device found";
        public const string DEVICE_FOUND_RU     = "Найдено устройство";
        public const string TAMPER              = "tamper";
        public const string TAMPER_RU           = "Корпус вскрыт";
        public const string ARM                 = "arm";
        public const string ARM_RU              = "Взятие";
        public const string DISARM              = "disarm";
        public const string DISARM_RU           = "Снятие";
        public const string FAULT               = "fault";
        public const string FAULT_RU            = "Неисправность";
        public const string OFF                 = "off";
        public const string OFF_RU              = "Выключено";
        public const string CABLE_BREAK         = "cable break";
        public const string CABLE_BREAK_RU      = "Обрыв кабеля";
        public const string CABLE_SHORT_CIRCUIT = "cable short circuit";
        public const string CABLE_SHORT_CIRCUIT_RU = "КЗ кабеля";
        public const string RELAY               = "relay";
        public const string RELAY_RU            = "Реле";
        public const string ACTIVATE_DEACTIVATE = "activate/deactivate";
        public const string ACTIVATE_DEACTIVATE_RU = "Активация/Деактивация";
        public const string REMOTE_CONTROL      = "remote control";
        public const string REMOTE_CONTROL_RU   = "Дистанционный контроль";
        public const string BLOCK_OPENING       = "block opening";
        public const string CIRCLE_BROKEN       = "circle broken";
        public const string CIRCLE_BROKEN_RU    = "Проблемы с подключением";
        /// <summary>
        /// The value reads "broken circle restored", longer than the field name suggests, so match
        /// on the constant rather than retyping the text.
        /// </summary>
        public const string CIRCLE_RESTORED     = "broken circle restored";
        public const string CIRCLE_RESTORED_RU  = "Подключение восстановлено";
    }

    public static class ApiMessageKeywords
    {
        /// <summary>
        /// DISABLE_EN and ENABLE_EN equal ApiCommands.DISABLE and ApiCommands.ENABLE character for
        /// character, while the Russian keywords equal ApiEventTypes.ACTIVATE_DEACTIVATE_RU split
        /// at the slash.
        /// </summary>
        public const string DISABLE_EN = "disable";
        public const string DISABLE_RU = "Деактивация";
        public const string ENABLE_EN  = "enable";
        public const string ENABLE_RU  = "Активация";
    }

    public static class ApiTargetTypes
    {
        public const string CIRCLE = "circle";
        public const string DEVICE = "device";
    }

    public static class Events
    {
        public const string SYS_INFO              = "SYS_INFO";
        public const string CONNECTED             = "CONNECTED";
        public const string DISCONNECTED          = "DISCONNECTED";
        public const string ALARM                 = "ALARM";
        public const string NORMAL                = "NORMAL";
        public const string TAMPER                = "TAMPER";
        public const string ARM                   = "ARM";
        public const string DISARM                = "DISARM";
        public const string DEVICE_MISSING        = "DEVICE_MISSING";
        public const string DEVICE_FOUND          = "DEVICE_FOUND";
        public const string FAULT                 = "FAULT";
        public const string OFF                   = "OFF";
        public const string CABLE_BREAK           = "CABLE_BREAK";
        public const string CABLE_SHORT_CIRCUIT   = "CABLE_SHORT_CIRCUIT";
        public const string RELAY                 = "RELAY";
        /// <summary>
        /// Unlike the other events, ACTION_COMPLETED and ACTION_FAILED carry an EVENT_ prefix in
        /// their values, so their names and values differ.
        /// </summary>
        public const string ACTION_COMPLETED      = "EVENT_ACTION_COMPLETED";
        public const string ACTION_FAILED         = "EVENT_ACTION_FAILED";
    }

    public static class Messages
    {
        /// <summary>
        /// Lower-case keys, unlike the upper-case Events and States tokens;
        /// CANNOT_HANDLE_ALARM_DISARMED and COMMAND_NOT_IMPLEMENTED pair with the HANDLE_ALARM
        /// action and the command names above.
        /// </summary>
        public const string CONF_BEGIN                  = "conf_begin";
        public const string CONF_END                    = "conf_end";
        public const string CONF_FAIL                   = "conf_fail";
        public const string CANNOT_HANDLE_ALARM_DISARMED = "cannot_handle_alarm_disarmed";
        public const string COMMAND_NOT_IMPLEMENTED      = "command_not_implemented";
    }

    public static class Properties
    {
        /// <summary>
        /// Keys only, not values: PASSWORD names a property and holds no secret itself.
        /// </summary>
        public const string ADDRESS       = "address";
        public const string USERNAME      = "username";
        public const string PASSWORD      = "password";
        public const string CIRCLE_TYPE   = "circle_type";
        public const string DEVICE_TYPE   = "device_type";
        public const string PORT_ID       = "port_id";
    }

    public static class States
    {
        /// <summary>
        /// Mixes connection states, circle states that mirror ApiCircleStatuses, and event-like
        /// states; all but four values (CONNECTED, DISCONNECTED, UNKNOWN, BROKEN) also appear in
        /// Events or ApiCircleStatuses, so a state string alone does not show its kind.
        /// </summary>
        public const string CONNECTED          = "CONNECTED";
        public const string DISCONNECTED       = "DISCONNECTED";
        public const string UNKNOWN            = "UNKNOWN";
        public const string NORMAL             = "NORMAL";
        public const string BROKEN             = "BROKEN";
        public const string UNABLE_CONNECT     = "UNABLE_CONNECT";
        public const string NOT_CONNECTED      = "NOT_CONNECTED";
        public const string NO_DEVICES         = "NO_DEVICES";
        public const string DEVICE_LOST        = "DEVICE_LOST";
        public const string DEVICE_PROBLEM     = "DEVICE_PROBLEM";
        public const string DEVICES_FINDING    = "DEVICES_FINDING";
        public const string ALARM              = "ALARM";
        public const string TAMPER             = "TAMPER";
        public const string ARM                = "ARM";
        public const string DISARM             = "DISARM";
        public const string FAULT              = "FAULT";
        public const string OFF                = "OFF";
        public const string CABLE_BREAK        = "CABLE_BREAK";
        public const string CABLE_SHORT_CIRCUIT = "CABLE_SHORT_CIRCUIT";
        public const string RELAY              = "RELAY";
    }

    public static class Types
    {
        /// <summary>
        /// CIRCLE, DEVICE and PORT are ROOT plus an underscore suffix, so a prefix test against
        /// ROOT matches all four types; an exact comparison is needed to tell the root apart.
        /// </summary>
        public const string ROOT    = "AX_TREZOR2";
        public const string CIRCLE  = "AX_TREZOR2_CIRCLE";
        public const string DEVICE  = "AX_TREZOR2_DEVICE";
        public const string PORT    = "AX_TREZOR2_PORT";
    }
}
