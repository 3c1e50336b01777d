/*
 * Builds a "get" request for a pad; Get defaults to "pad", and Pad serializes by its runtime type.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.io
{
    public record struct IOConfigGet(
        [property: JsonPropertyName("pad")] 
        object Pad,
        
        [property: JsonPropertyName("get")] 
        string Get = "pad");
}
