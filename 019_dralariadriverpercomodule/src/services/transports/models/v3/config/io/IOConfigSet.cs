/*
 * Builds a "set" request carrying full pad settings; Set has no default, so callers must assign
 * it.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.io
{
    public record struct IOConfigSet
    {
        [JsonPropertyName("set")] 
        public string Set { get; set; }
        
        [JsonPropertyName("pad")] 
        public IO Pad { get; set; }
    }
}
