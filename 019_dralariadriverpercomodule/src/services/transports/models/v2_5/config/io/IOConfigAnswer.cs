namespace dralaria.driver.perco.module.services.transports.models.v2_5.config.io;

/// <summary>Конфигурация входов/выходов (контактов, пинов: pad)</summary>
/// <param name="PadAnswer">Ответ</param>
/// <param name="Pad">Контакты</param>
public record struct IOConfigAnswer(
    [property: System.Text.Json.Serialization.JsonPropertyName("answer")] IOAnswer PadAnswer,
    [property: System.Text.Json.Serialization.JsonPropertyName("pad")] IO Pad);
