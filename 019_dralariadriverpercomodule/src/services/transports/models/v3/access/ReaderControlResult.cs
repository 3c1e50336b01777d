/*
 * Maps a JSON reply to a value type that pairs the "answer" object with a reader control read from
 * the "exdev_dir" key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct ReaderControlResult(
    [property: JsonPropertyName("answer")] ReaderControlAnswer Answer,
    [property: JsonPropertyName("exdev_dir")] ReaderControl ReaderControl
);
