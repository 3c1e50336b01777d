/*
 * Reply listing the biometric readers in use, with each entry naming a user, a biometry record and
 * a card code.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class BiometryStatusResponse
{
  /// <summary>
  /// A missing or null readers_in_use leaves the empty list from the initializer, so callers can
  /// iterate without a null check.
  /// </summary>
  [JsonProperty("readers_in_use", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
  public ICollection<BiometryReaderInUse> ReadersInUse { get; set; } = new List<BiometryReaderInUse>();
}

public class BiometryReaderInUse
{
    /// <summary>
    /// Each field keeps its empty-string default when its key is absent or null, because nulls are
    /// skipped on reading.
    /// </summary>
    [JsonProperty("user_uuid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string UserUuid { get; set; } = string.Empty;
    [JsonProperty("biometry_uuid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string BiometryUuid { get; set; } = string.Empty;
    [JsonProperty("card_code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string CardCode { get; set; } = string.Empty;
}
