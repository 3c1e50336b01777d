/*
 * Payload of license_installed: one license that must be present and non-null.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.LicenseManager.Events;

[Name("license_installed")]
public class LicenseInstalledEvent
{
    [JsonProperty(PropertyName = "license", Required = Required.Always)]
    public Brivimex.License.License License { get; set; }
}
