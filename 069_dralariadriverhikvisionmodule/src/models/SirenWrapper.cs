/*
 * Wraps one Siren under the JSON key "Siren", for payloads nested one level down.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models
{
    public record SirenWrapper(
        [property: JsonPropertyName("Siren")] Siren Siren
    );
}
