/*
 * Immutable contact entry: a type, an untyped value and an optional preferred flag.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.norrinix2.module.api;

public record ContactDetail(
  [property: JsonPropertyName("type")] string type,
  [property: JsonPropertyName("value")] object value,
  [property: JsonPropertyName("preferable")] bool? preferable
);
