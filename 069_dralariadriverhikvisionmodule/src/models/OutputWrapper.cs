/*
 * Wraps one Output under the JSON key "Output", for payloads nested one level down.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models
{
    public record OutputWrapper(
        [property: JsonPropertyName("Output")] Output Output
    );
}
