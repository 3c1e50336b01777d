/*
 * Binds a reboot reply: "result" becomes a RebootResultStatus, while "reboot" stays an object and
 * deserializes into a JsonElement.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct RebootResponse(
    [property: JsonPropertyName("result")]
    RebootResultStatus Result,
    
    [property: JsonPropertyName("reboot")]
    object RebootParams);
