namespace dralaria.driver.streletz.module.consts;

/// <summary>
/// Содержит набор констант, представляющих названия событий драйвера.
/// Эти события охватывают состояния подключения, аутентификации,
/// операционные сбои, системную информацию и тревоги.
/// </summary>
/// <remarks>См. реализация интерфейса IEngineEvent</remarks>
/// <seealso cref="IEngineEvent"/>
internal static class StreletzEvents
{
    /// <summary>
    /// This class is internal, unlike StreletzStates and DriverAction, so only this assembly can use
    /// these names. Many strings here equal StreletzStates values, for example CONNECTED, ARM, LOCKED
    /// and ACCESS_IN.
    /// </summary>
    public const string CONNECTED = "CONNECTED";
    public const string DISCONNECTED = "DISCONNECTED";
    public const string CRACKED = "CRACKED";
    public const string ERROR = "ERROR";
    public const string ACTION_COMPLETED = "ACTION_COMPLETED";
    public const string ACTION_FAILED = "ACTION_FAILED";
    /// <summary>
    /// This still compiles, but every use raises a compiler warning that points to
    /// ACTION_COMPLETED.
    /// </summary>
    [Obsolete("Use ACTION_COMPLETED instead")]
    public const string CMND_EXECUTE_SUCCESS = "CMND_EXECUTE_SUCCESS";
    public const string SYS_INFO = "SYS_INFO";
    public const string ALARM = "ALARM";
    public const string ACTIVATE = "ACTIVATE";
    public const string NORM = "NORM";
    public const string ARM = "ARM";
    public const string DISARM = "DISARM";
    public const string LOCKED = "LOCKED";
    public const string UNLOCKED = "UNLOCKED";
    public const string OPENED = "OPENED";
    public const string CLOSED = "CLOSED";
    public const string ACCESS_IN = "ACCESS_IN";
    public const string ACCESS_DENIED = "ACCESS_DENIED";
    public const string API_NOT_CONNECTION = "API_NOT_CONNECTION";
}
