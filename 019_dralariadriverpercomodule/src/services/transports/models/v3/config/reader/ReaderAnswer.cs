/*
 * Holds the optional "reader" string found under "answer" in a reader query reply.
 */
using System.Text.Json.Serialization;
// ReSharper disable InconsistentNaming

namespace dralaria.driver.perco.module.services.transports.models.v3.config.reader;

public record struct ReaderAnswer
{
    [JsonPropertyName("reader")]
    public string? Reader { get; set; }
}
