/*
 * Payload of license_activated, with a serial and a license, both required non-null by Newtonsoft.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.LicenseManager.Events;

[Name("license_activated")]
public class LicenseActivatedEvent
{
    [JsonProperty(PropertyName = "serial", Required = Required.Always)]
    public string Serial { get; set; }

    [JsonProperty(PropertyName = "license", Required = Required.Always)]
    public Brivimex.License.License License { get; set; }
}
