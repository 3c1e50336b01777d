/*
 * Plain data shape for a credential record, bound to JSON keys of the same names through
 * System.Text.Json attributes.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.vault.module.api
{
  public class Card
  {
    [JsonPropertyName("Id")] public int Id { get; set; }
    [JsonPropertyName("UserId")] public int UserId { get; set; }
    [JsonPropertyName("CredentialNumber")] public string CredentialNumber { get; set; }
    [JsonPropertyName("FormatId")] public int FormatId { get; set; }
    /// <summary>
    /// Nullable, so a missing key or a JSON null leaves it null rather than zero.
    /// </summary>
    [JsonPropertyName("FacilityCode")] public int? FacilityCode { get; set; }
    [JsonPropertyName("Text")] public string Text { get; set; }
  }
}
