/*
 * Shapes for deserializing an access profile list: the response reads its profiles from the JSON
 * "AccessProfile" array. Each profile carries validity bounds, schedules and access policies, and
 * each policy links schedules to an access point token.
 */
namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessProfileListData;

using System.Text.Json.Serialization;
public class AccessPolicy
{
    /// <summary>
    /// Authorization profiles and attributes are kept as untyped objects, so their contents are not
    /// interpreted here.
    /// </summary>
    public List<object> AuthorizationProfile { get; set; } = new List<object>();
    public List<object> Attribute { get; set; } = new List<object>();
    public List<string> Schedule { get; set; } = new List<string>();
    public string AccessPoint { get; set; } = string.Empty;
}

public class AccessProfile
{
    public string token { get; set; } = string.Empty;
    public bool Enabled { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    /// <summary>
    /// ValidFrom and ValidTo stay raw strings; no date parsing happens in these types.
    /// </summary>
    public string ValidFrom { get; set; } = string.Empty;
    public string ValidTo { get; set; } = string.Empty;
    public List<string> Schedule { get; set; } = new List<string>();
    public List<object> AuthenticationProfile { get; set; } = new List<object>();
    public List<object> Attribute { get; set; } = new List<object>();
    public List<AccessPolicy> AccessPolicy { get; set; } = new List<AccessPolicy>();
}

public class GetAccessProfileListResponse
{
    [JsonPropertyName("AccessProfile")]
    public List<AccessProfile> AccessProfiles { get; set; } = new List<AccessProfile>();
}
