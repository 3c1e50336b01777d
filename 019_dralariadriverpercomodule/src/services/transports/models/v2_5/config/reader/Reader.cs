namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.reader;

/// <summary>Reader</summary>
public record struct Reader
{
    #region данные

    /// <summary>
    /// Номер считывателя. Ключ контроллера. Должен быть уникальным для конкретного контроллера.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("number")]
    public byte Number { readonly get; set; }

    /// <summary>
    /// Тип устройства, к которому подключен считыватель.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("type")]
    public string? Type { readonly get; set; }

    /// <summary>
    /// Порт контроллера, к которому подключен считыватель. Зеркально продублирован в ресурсе определенного типа.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("port")]
    public int Port { readonly get; set; }

    /// <summary>
    /// Номер контроллера экспандера. Присваивается автоматически по адресному ключу EXDEV_REG. Обязательный параметр.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("exdev_number")]
    public int ExdevNumber { readonly get; set; }

    /// <summary>
    /// Направление устройства относительно устройства-хозяина: (0 - устройство "принадлежит" хозяину,
    ///                                                           1 - устройство является хозяином)
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("exdev_direction")]
    public int ExdevDirection { readonly get; set; }

    /// <summary>
    /// Адрес сервера ПО
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("server_addr")]
    public string? ServerAddr { readonly get; set; }

    /// <summary>
    /// Порт сервера ПО для подключения (по умолчанию 21000)
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("server_port")]
    public string? ServerPort { readonly get; set; }

    /// <summary>
    /// Логин пользователя ПО для подключения из-под которого выполняется обмен
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("user")]
    public string? User { readonly get; set; }

    /// <summary>
    /// Пароль пользователя ПО для подключения из-под которого выполняется обмен
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("password")]
    public string? Password { readonly get; set; }

    /// <summary>
    /// Имя зоны доступа по умолчанию
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("lane")]
    public string? Lane { readonly get; set; }

    /// <summary>
    /// Тип определения местоположения (и имя определения местоположения, если Location)
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("motion")]
    public string? Motion { readonly get; set; }

    /// <summary>
    /// Канал (и его имя)
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("channel")]
    public string? Channel { readonly get; set; }

    /// <summary>
    /// Carried as a plain string under "ssl", like the other connection settings here; any value is
    /// sent to the controller as is, with no check in this type. With default System.Text.Json
    /// options, a null value is still written as "ssl": null, not left out, and a missing key reads
    /// back as null. Reader is a value type: a Reader taken out of ReaderConfigSet or
    /// ReaderGetResult is a copy, so setting Ssl or any other property on it does not change the
    /// copy still held there. A new Reader has Number 0, Port 0 and every string null, and all of
    /// these are serialized unless values are set.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("ssl")]
    public string? Ssl { readonly get; set; }

    /// <summary>
    /// Датчик положения турникета (дополнительный датчик)
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("sensor_position")]
    public string? SensorPosition { readonly get; set; }

    /// <summary>
    /// Шаблон идентификации
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("template_format")]
    public string? TemplateFormat { readonly get; set; }

    #endregion данные
}
