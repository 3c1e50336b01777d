namespace dralaria.driver.streletz.module.consts;

/// <summary>
/// Содержит константы, определяющие различные действия, которые может выполнять драйвер.
/// Эти константы используются в системе команд драйвера и выражаются в верхнем регистре с
/// тематическими разделениями для понимания группировок команд и целей.
/// </summary>
/// <remarks>См. реализация интерфейса ICommand</remarks>
/// <seealso cref="ICommand"/>
public static class DriverAction
{
    /// <summary>
    /// Each value spells its constant name. Renaming only the constant is harmless, but changing a
    /// string changes what senders of commands must send.
    /// </summary>
    public const string TO_ALARM = "TO_ALARM";
    public const string HANDLE_ALARM = "HANDLE_ALARM";
    public const string TO_REARM = "TO_REARM";

    public const string BLOCK = "BLOCK";
    public const string UNBLOCK = "UNBLOCK";

    public const string ARM = "ARM";
    public const string DISARM = "DISARM";

    public const string PASS = "PASS";

    public const string OPEN = "OPEN";
    public const string OPEN_ONCE = "OPEN_ONCE";

    public const string CLOSE = "CLOSE";

    public const string ON = "ON";

    public const string OFF = "OFF";

    public const string SYNCHRO_TIME = "SYNCHRO_TIME";

    public const string SEND_SMS = "SEND_SMS";
    public const string SEND_MESSAGE = "SEND_MESSAGE";

    /// <summary>
    /// The user, group and save actions line up by name with the user, group and save methods of
    /// IStreletzGateway.
    /// </summary>
    public const string CREATE_USER = "CREATE_USER";
    public const string DELETE_USER = "DELETE_USER";
    public const string UPDATE_USER = "UPDATE_USER";
    public const string MOVE_USER = "MOVE_USER";

    public const string CREATE_USER_GROUP = "CREATE_USER_GROUP";
    public const string DELETE_USER_GROUP = "DELETE_USER_GROUP";
    public const string UPDATE_USER_GROUP = "UPDATE_USER_GROUP";

    public const string SAVE_SYSTEM = "SAVE_SYSTEM";
}
