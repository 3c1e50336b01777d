using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.reader;

/// <summary>
/// Pairs the reply's "answer" and "reader" objects; because both are structs, a missing object
/// deserializes to its default value.
/// </summary>
public record struct ReaderGetResult(
    [property: JsonPropertyName("answer")] ReaderAnswer Answer,
    [property: JsonPropertyName("reader")] ReaderConfig Reader);
