/*
 * Holds one device record read from JSON. Scalar keys get typed nullable properties, so an absent
 * key yields null. Nested or loosely typed values such as schedules, device, video and event data,
 * view, display and image ids stay raw JsonElement values, so any JSON shape is accepted without a
 * fixed schema. A caller reads them with the JsonElement API or serializes the record back with
 * the same keys.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.vault.module.consts
{
  /// <summary>
  /// Unknown fields captured in ExtensionData.
  /// </summary>
  public class DeviceDto
  {
    [JsonPropertyName("Id")] public int Id { get; set; }
    /// <summary>
    /// A separate key from Id, so the JSON can carry both an id and a device id.
    /// </summary>
    [JsonPropertyName("DeviceId")] public int DeviceId { get; set; }
    /// <summary>
    /// Starts as an empty string, so an absent key leaves it empty rather than null.
    /// </summary>
    [JsonPropertyName("Name")] public string Name { get; set; } = "";
    [JsonPropertyName("Address")] public int? Address { get; set; }
    [JsonPropertyName("Enabled")] public bool? Enabled { get; set; }
    [JsonPropertyName("Type")] public int? Type { get; set; }
    [JsonPropertyName("Token")] public string? Token { get; set; }
    [JsonPropertyName("EndPointId")] public int? EndPointId { get; set; }
    [JsonPropertyName("CustomerId")] public int? CustomerId { get; set; }
    [JsonPropertyName("PartitionId")] public int? PartitionId { get; set; }
    [JsonPropertyName("Timer")] public int? Timer { get; set; }
    [JsonPropertyName("OnState")] public int? OnState { get; set; }
    [JsonPropertyName("ExternalId")] public string? ExternalId { get; set; }
    [JsonPropertyName("Flags")] public int? Flags { get; set; }
    /// <summary>
    /// Nullable JsonElement: absent or JSON null gives null, while an object, array, string or
    /// number is kept as it was.
    /// </summary>
    [JsonPropertyName("OnSchedule")] public System.Text.Json.JsonElement? OnSchedule { get; set; }
    [JsonPropertyName("Tag")] public string? Tag { get; set; }
    /// <summary>
    /// Any JSON shape is kept as is; read it with JsonElement methods such as TryGetProperty.
    /// </summary>
    [JsonPropertyName("DeviceData")] public System.Text.Json.JsonElement? DeviceData { get; set; }
    [JsonPropertyName("VideoData")] public System.Text.Json.JsonElement? VideoData { get; set; }
    [JsonPropertyName("EventData")] public System.Text.Json.JsonElement? EventData { get; set; }
    /// <summary>
    /// Kept raw so either a number or a string in the JSON is accepted.
    /// </summary>
    [JsonPropertyName("ViewId")] public System.Text.Json.JsonElement? ViewId { get; set; }
    [JsonPropertyName("DisplayNumber")] public System.Text.Json.JsonElement? DisplayNumber { get; set; }
    [JsonPropertyName("Used")] public bool? Used { get; set; }
    [JsonPropertyName("Description")] public string? Description { get; set; }
    [JsonPropertyName("ImageId")] public System.Text.Json.JsonElement? ImageId { get; set; }
    /// <summary>
    /// Must be a date string System.Text.Json can parse, or deserialization fails.
    /// </summary>
    [JsonPropertyName("CreatedOn")] public DateTime? CreatedOn { get; set; }
    [JsonPropertyName("ModifiedOn")] public DateTime? ModifiedOn { get; set; }
    [JsonPropertyName("CreatedBy")] public string? CreatedBy { get; set; }
    [JsonPropertyName("ModifiedBy")] public string? ModifiedBy { get; set; }

    [JsonExtensionData] public Dictionary<string, System.Text.Json.JsonElement>? ExtensionData { get; set; }
  }
}
