/*
 * Immutable JSON model wrapping one GkDevice read from the "gkDevice" property.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

public record DeviceParameterTemplate
(
    [property: JsonPropertyName("gkDevice")]
    GkDevice GkDevice
);
