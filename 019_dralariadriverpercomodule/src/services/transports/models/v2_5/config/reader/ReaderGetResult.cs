namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.reader;

/// <summary>ОТвет по типам считывателей</summary>
/// <param name="Answer">Ответ</param>
/// <param name="Reader">Считыватель</param>
public record struct ReaderGetResult(
    [property: System.Text.Json.Serialization.JsonPropertyName("answer")] ReaderAnswer Answer,
    [property: System.Text.Json.Serialization.JsonPropertyName("reader")] Reader Reader);
