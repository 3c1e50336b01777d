/*
 * Plain data shape for a visit record, mapping each property to a JSON key of the same name.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.vault.module.api
{
  public class Visit
  {
    [JsonPropertyName("Id")] public int Id { get; set; }
    [JsonPropertyName("VisitorId")] public int VisitorId { get; set; }
    [JsonPropertyName("HostId")] public int HostId { get; set; }
    [JsonPropertyName("Status")] public int Status { get; set; }
    /// <summary>
    /// Both times are nullable, so a missing key or a JSON null leaves them null; ModifiedOn is not
    /// nullable and cannot take a JSON null.
    /// </summary>
    [JsonPropertyName("CheckInTime")] public DateTime? CheckInTime { get; set; }
    [JsonPropertyName("CheckOutTime")] public DateTime? CheckOutTime { get; set; }
    [JsonPropertyName("ModifiedOn")] public DateTime ModifiedOn { get; set; }
  }
}
