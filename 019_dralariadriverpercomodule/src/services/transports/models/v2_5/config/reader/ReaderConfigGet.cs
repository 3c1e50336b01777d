namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.reader;

/// <summary>
/// Считыватель
/// </summary>
/// <param name="Reader">Номер</param>
/// <param name="Get">Получить</param>
public record struct ReaderConfigGet(object Reader, string Get = "reader")
{
    /// <summary>
    /// Номер считывателя. Ключ контроллера. Должен быть уникальным для конкретного контроллера.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("reader")]
    public object Reader { readonly get; set; } = Reader;

    /// <summary>
    /// Получить настройки считывателя
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("get")]
    public string Get { readonly get; set; } = Get;
}
