/*
 * Staff member record holding name parts, an access point, cards, access profile links, a PIN,
 * optional biometry and a ban flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class Staff : IIdentifiable
{
    [JsonProperty("uuid", Required = Required.Always)]
    public string Uuid { get; set; } = string.Empty;
    [JsonProperty("surname", Required = Required.Always)]
    public string Surname { get; set; } = string.Empty;
    [JsonProperty("name", Required = Required.Always)]
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// Second name and PIN are skipped only when null; their empty-string defaults are still
    /// written as "", because the default for string is null.
    /// </summary>
    [JsonProperty("second_name", Required = Required.Default, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public string SecondName { get; set; } = string.Empty;
    [JsonProperty("access_point", Required = Required.Always)]
    public string AccessPoint { get; set; } = string.Empty;
    /// <summary>
    /// A missing or null cards or access_profiles key leaves an empty list, so both can be
    /// enumerated without null checks.
    /// </summary>
    [JsonProperty("cards", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<string> Cards { get; set; } = new List<string>();
    /// <summary>
    /// The single access_profile key and the access_profiles collection are separate keys, and the
    /// model does not reconcile them.
    /// </summary>
    [JsonProperty("access_profile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string AccessProfile { get; set; } = string.Empty;
    [JsonProperty("access_profiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public ICollection<StaffAccessProfile> AccessProfiles { get; set; } = new List<StaffAccessProfile>();
    [JsonProperty("pin", Required = Required.Default, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
    public string PIN { get; set; } = string.Empty;
    /// <summary>
    /// Biometry stays null unless the key is present, and it is left out when null.
    /// </summary>
    [JsonProperty("biometry", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public Biometry? Biometry { get; set; }
    [JsonProperty("banned", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool Banned { get; set; } = false;
}

/// <summary>
/// No Required setting is given, so both keys are optional.
/// </summary>
public class Biometry
{
    [JsonProperty("card_code")]
    public string CardCode { get; set; } = string.Empty;
    [JsonProperty("models")]
    public ICollection<string> Models { get; set; } = new List<string>();
}
