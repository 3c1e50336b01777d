/*
 * Carries one device log entry as read from JSON, with the entity, partition and user fields left
 * nullable because an entry may omit them.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.vault.module.api
{
  public class DeviceLogEvent
  {
    /// <summary>
    /// A 64-bit id, unlike the other numeric ids here, which are 32-bit.
    /// </summary>
    [JsonPropertyName("Id")] public long Id { get; set; }
    [JsonPropertyName("EventId")] public int EventId { get; set; }
    /// <summary>
    /// Bound to the JSON key "DeviceTS"; if that key is absent it stays DateTime.MinValue.
    /// </summary>
    [JsonPropertyName("DeviceTS")] public DateTime Timestamp { get; set; } = default;

    [JsonPropertyName("EntityId")] public int? EntityId { get; set; }
    [JsonPropertyName("EntityType")] public string? EntityType { get; set; }
    [JsonPropertyName("EntityName")] public string? EntityName { get; set; }
    [JsonPropertyName("PartitionName")] public string? PartitionName { get; set; }
    [JsonPropertyName("Message")] public string? Message { get; set; }

    [JsonPropertyName("UserId")] public int? UserId { get; set; }
    [JsonPropertyName("UserName")] public string? UserName { get; set; }
  }
}
