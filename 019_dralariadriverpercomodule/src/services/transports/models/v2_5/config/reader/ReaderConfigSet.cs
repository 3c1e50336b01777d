namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.reader;

/// <summary>Запрос на установку конфигурации считывателю</summary>
public record struct ReaderConfigSet
{
    /// <summary>Команда на установку считывателя в него самого.</summary>
    [System.Text.Json.Serialization.JsonPropertyName("set")]
    public string Set => "reader";

    /// <summary>Считыватель</summary>
    [System.Text.Json.Serialization.JsonPropertyName("reader")]
    public Reader Reader { readonly get; set; }
}
