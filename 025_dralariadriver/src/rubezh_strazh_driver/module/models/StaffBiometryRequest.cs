/*
 * Request binding a biometry record and card code to a user, with a type string. All four keys are
 * required, but the empty-string defaults are non-null, so an unset field is sent as "" without
 * error.
 */
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class StaffBiometryRequest
{
    [JsonProperty("user_uuid", Required = Required.Always)]
    public string UserUuid { get; set; } = string.Empty;
    [JsonProperty("biometry_uuid", Required = Required.Always)]
    public string BiometryUuid { get; set; } = string.Empty;
    [JsonProperty("card_code", Required = Required.Always)]
    public string CardCode { get; set; } = string.Empty;
    [JsonProperty("type", Required = Required.Always)]
    public string Type { get; set; } = string.Empty;  
}
