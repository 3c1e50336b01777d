/*
 * Body asking for a user to pass through an access point from a given side with a privilege level.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class RequestAccess
{
    [JsonProperty("access_point_uuid", Required = Required.Always)]
    public string AccessPointUuid { get; set; }
    [JsonProperty("user_uuid", Required = Required.Always)]
    public string UserUuid { get; set; }
    [JsonProperty("from_side", Required = Required.Always)]
    public string FromSide { get; set; }
    /// <summary>
    /// CardCode has no initializer, so unless it is set it stays null and the card_code key is left
    /// out.
    /// </summary>
    [JsonProperty("card_code", Required = Required.Default, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public string CardCode { get; set; }
    [JsonProperty("privilege", Required = Required.Always)]
    public int Privilege { get; set; }
}
