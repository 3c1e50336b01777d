/*
 * A serializable bundle of a device signature and its catalogued vendor and model, as
 * DeviceInformationGet builds it; Vendor or Model is null when the lookup finds nothing.
 */
using Newtonsoft.Json;
using Brivimex.Service.Informer.WellKnown;
using System; using System.Collections; using System.Collections.Concurrent; using System.Collections.Generic; using System.Globalization; using System.Linq; using System.Text; using System.Threading.Tasks;

namespace Brivimex.Service.Informer.WellKnown.Device
{
    public class DeviceInformation
    {
        [JsonProperty(PropertyName = "signature")] public DeviceSignature Signature { get; set; }
        [JsonProperty(PropertyName = "vendor")] public Vendor Vendor { get; set; }
        [JsonProperty(PropertyName = "model")] public Model Model { get; set; }
    }
}
