/*
 * Payload of license_expired: one license that must be present and non-null.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.LicenseManager.Events;

[Name("license_expired")]
public class LicenseExpiredEvent
{
    [JsonProperty(PropertyName = "license", Required = Required.Always)]
    public Brivimex.License.License License { get; set; }
}
