namespace dralaria.driver.streletz.module.consts;

/// <summary>
/// Содержит константные значения, описывающие различные состояния системы для драйвера.
/// </summary>
/// <remarks> Этот класс имеет статические константы, представляющие состояния.
/// Эти состояния описывают различные условия, такие как состояние соединения,
/// состояние системы, состояния тревоги и доступа.</remarks>
public static class StreletzStates
{
    public const string UNKNOWN = "UNKNOWN";
    public const string ADDED = "ADDED";

    // Основые состояния системы
    public const string CONNECTED = "CONNECTED";
    public const string DISCONNECTED = "DISCONNECTED";
    public const string CRACKED = "CRACKED";
    public const string ARM = "ARM";
    public const string DISARM = "DISARM";

    // Тревога
    public const string ALARM = "ALARM";
    public const string ALARM_ENDED = "ALARM_ENDED";
    public const string FAULT = "FAULT";

    // Контакты состояний
    public const string OPENED = "OPENED";
    public const string CLOSED = "CLOSED";

    // Замки состояний
    public const string BLOCKED = "LOCKED";
    public const string UNBLOCKED = "UNLOCKED";

    // Доступ
    public const string ACCESS_IN = "ACCESS_IN";
    public const string LOCKED = "LOCKED";
    public const string UNLOCKED = "UNLOCKED";
    public const string PASS = "PASS";

    // Иное
    public const string ACTIVE = "ACTIVE";
    public const string NORMAL = "NORMAL";
}
