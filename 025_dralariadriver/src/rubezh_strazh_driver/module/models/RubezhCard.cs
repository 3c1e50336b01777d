/*
 * JSON model of an access card, read and written with Newtonsoft.Json; its code also serves as the
 * identifier exposed through Uuid.
 */
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class RubezhCard: IIdentifiable
{
    /// <summary>
    /// The card is identified by its code, so two cards with the same code share one identity.
    /// </summary>
    public string Uuid => Code;

    /// <summary>
    /// Required.Always makes deserialization throw when code, privilege, disposable or expire is
    /// missing or null.
    /// </summary>
    [JsonProperty("code", Required = Required.Always)]
    public string Code { get; set; } = string.Empty;
    
    [JsonProperty("privilege", Required = Required.Always)]
    public int Privilege { get; set; }
    
    [JsonProperty("disposable", Required = Required.Always)]
    public bool Disposable { get; set; }
    
    [JsonProperty("expire", Required = Required.Always)]
    public long Expire { get; set; }
    
    [JsonProperty("user_uuid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string UserUuid { get; set; } = string.Empty;
    
    [JsonProperty("comment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Comment { get; set; } = string.Empty;
    
    [JsonProperty("ext_privileges", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<string> ExtPrivileges { get; set; } = [ ];
}
