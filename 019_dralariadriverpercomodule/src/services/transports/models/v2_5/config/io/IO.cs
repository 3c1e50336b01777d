namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.io;

/// <summary>Входы/выходы (контакты, пины: pad) контроллера</summary>
public record struct IO
{
    #region данные

    /// <summary>
    /// Номер ввода-вывода.
    /// Ключ контроллера
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("number")]
    public byte Number { readonly get; set; }

    /// <summary>
    /// Выполняемая функция. Может принимать одно из значений:
    /// "out_normal" — Обычный выход. Ключ не используется при передаче ресурса в массиве io в пакете.
    /// "out_switched" — Переключаемый выход: нормально разомкнутый или нормально замкнутый выход зависит от NormalState
    /// "in_normal" — Обычный вход. Ключ не используется при передаче ресурса в массиве io в пакете.
    /// "in_dry_contact" — Вход «Сухой контакт».
    /// "in_a" — Вход A. Сигнальная линия от считывателей.
    /// "in_b" — Вход B. Сигнальная линия от считывателей.
    /// "in_c" — Вход C. Сигнальная линия от считывателя - только для внутренних считывателей контроллера
    /// "in_retardation" — Вход Retardation (задержка на проход)
    /// "in_red_a" — Вход REDA. Аварийная сигнальная линия от считывателей.
    /// "in_red_b" — Вход REDB. Аварийная сигнальная линия от считывателей.
    /// "in_red_c" — Вход REDC. Аварийная сигнальная линия от считывателя - только для
    ///  внутренних считывателей контроллера
    /// "in_fire_alarm" — Пожарный вход (Fire alarm). Запускает процедуру «аварийное открывание замков».
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("function")]
    public string? Function { readonly get; set; }

    /// <summary>
    /// Номер ресурса. Зависит от типа устройства-хозяина.
    /// Сохраняет значение Number при конфигурировании, для определения регистронезависим:
    /// Ключ. Уникальность ключа, совместно с типом устройства-хозяина (Embedded, XReader, ).
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("resource_number")]
    public int ResourceNumber { readonly get; set; }

    /// <summary>
    /// Направление устройства относительно устройства-хозяина: (0 - устройство «принадлежит» хозяину,
    ///                                                            1 - устройство является хозяином). При прошивке,
    ///   выгружается только для устройства-хозяина, и удаляется при сравнении с конфигурацией контроллера.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("resource_direction")]
    public int ResourceDirection { readonly get; set; }

    /// <summary>
    /// Нормальное состояние портов входа-выхода.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("normal_state")]
    public string? NormalState { readonly get; set; }

    /// <summary>
    /// Время для устранения «дребезга контактов»: 0..10000мс
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("debounce")]
    public int Debounce { readonly get; set; }

    #endregion данные
}
