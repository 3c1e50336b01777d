using System.Text.Json.Serialization;

namespace dralaria.driver.vault.module.api
{
  /// <summary>
  /// User read from the server; ExternalId links it to a person outside the server.
  /// </summary>
  public class User
  {
    [JsonPropertyName("Id")] public int Id { get; set; }
    [JsonPropertyName("FirstName")] public string FirstName { get; set; }
    [JsonPropertyName("LastName")] public string LastName { get; set; }
    [JsonPropertyName("ExternalId")] public string ExternalId { get; set; }
  }

  /// <summary>
  /// User as a save call sends it; like CardForSave, an Id of 0 is left out so the server assigns one.
  /// </summary>
  public class UserForSave
  {
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    [JsonPropertyName("Id")] public int Id { get; set; } = 0;

    [JsonPropertyName("FirstName")] public string FirstName { get; set; }
    [JsonPropertyName("LastName")] public string LastName { get; set; }
    [JsonPropertyName("ExternalId")] public string ExternalId { get; set; }
    [JsonPropertyName("CustomerId")] public int CustomerId { get; set; } = 1;
    [JsonPropertyName("PartitionId")] public int PartitionId { get; set; } = 1;
    [JsonPropertyName("entityAspect")] public EntityAspect EntityAspect { get; set; }
  }

  /// <summary>
  /// Answer of the token endpoint.
  /// </summary>
  public class TokenResponse
  {
    [JsonPropertyName("access_token")] public string AccessToken { get; set; }
  }
}
