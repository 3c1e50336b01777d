namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.io;

/// <summary>Ответ по IO контактам</summary>
public record struct IOAnswer
{
    /// <summary>Контакты IO по номерам 1..24</summary>
    [System.Text.Json.Serialization.JsonPropertyName("pad")]
    public string? IO
    {
        // Kept as raw text, not parsed into numbers; a missing "pad" key leaves it null.
        readonly get;
        set;
    }
}
