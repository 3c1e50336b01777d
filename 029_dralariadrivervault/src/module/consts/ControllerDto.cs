/*
 * Holds one controller record read from JSON, typing the known keys and keeping every other key in
 * a side dictionary.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.vault.module.consts
{
  public class ControllerDto
  {
    [JsonPropertyName("Id")] public int Id { get; set; }
    /// <summary>
    /// Starts as an empty string, so an absent key leaves it empty rather than null.
    /// </summary>
    [JsonPropertyName("Name")] public string Name { get; set; } = "";
    [JsonPropertyName("DeviceServerName")] public string? DeviceServerName { get; set; }
    [JsonPropertyName("PortType")] public int? PortType { get; set; }
    [JsonPropertyName("Site")] public string? Site { get; set; }
    [JsonPropertyName("Used")] public bool? Used { get; set; }
    [JsonPropertyName("ExternalSystemId")] public int? ExternalSystemId { get; set; }
    /// <summary>
    /// The attribute binds the JSON key "IsDSRDevice" to this differently cased C# name.
    /// </summary>
    [JsonPropertyName("IsDSRDevice")] public bool? IsDsrDevice { get; set; }

    /// <summary>
    /// Keys that match no property land here and are written back out when the object is
    /// serialized.
    /// </summary>
    [JsonExtensionData] public Dictionary<string, System.Text.Json.JsonElement>? ExtensionData { get; set; }
  }
}
