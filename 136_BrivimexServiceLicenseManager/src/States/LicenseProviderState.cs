/*
 * State payload of the license provider endpoint, with the same optional license field.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.LicenseManager.States;

[Name("state")]
public class LicenseProviderState
{
    [JsonProperty(PropertyName = "license")]
    public Brivimex.License.License License { get; set; }
}
