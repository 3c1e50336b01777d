/*
 * Holds a record pairing a vault device id with a States string, and the JSON shape of a setup
 * tree response in which controllers are typed while recorders, external systems and any other
 * top-level properties stay as raw JSON.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using dralaria.driver.vault.module.extensions;

namespace dralaria.driver.vault.module.consts
{
    public record VaultDB
    {
        public string VaultDeviceId { get; set; }
        public string States { get; set; }
    }
    
    public class SetupTreeResponse
    {
        [JsonPropertyName("controllers")]
        public List<ControllerDto> Controllers { get; set; } = new();
        [JsonPropertyName("videoRecorders")]
        public List<JsonElement> VideoRecorders { get; set; }
        [JsonPropertyName("externalSystems")]
        public List<JsonElement> ExternalSystems { get; set; }
        [JsonExtensionData]
        public Dictionary<string, JsonElement> ExtensionData { get; set; }
    }
}
