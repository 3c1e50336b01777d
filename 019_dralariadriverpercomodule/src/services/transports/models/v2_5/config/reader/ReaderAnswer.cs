namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.reader;

/// <summary>Ответ по считывателям</summary>
public record struct ReaderAnswer
{
    /// <summary>Считыватели по номерам: "1".."16"</summary>
    [System.Text.Json.Serialization.JsonPropertyName("reader")]
    public string? Reader
    {
        // Kept as raw text, not parsed into numbers; a missing "reader" key leaves it null.
        readonly get;
        set;
    }
}
