/*
 * State payload of the license manager endpoint, with a license that may be absent.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.LicenseManager.States;

[Name("state")]
public class LicenseManagerState
{
    [JsonProperty(PropertyName = "license")]
    public Brivimex.License.License License { get; set; }
}
