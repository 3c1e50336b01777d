/*
 * JSON shape of a device vendor, with optional OSDP and FTDI sections that each carry a vendor
 * code.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.Informer.WellKnown.Device
{
    public class Vendor
    {
        /// <summary>
        /// Both Name and Title must be present, or Newtonsoft deserialization throws.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
        
        /// <summary>
        /// A plain int, so a missing "code" reads as 0.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public int Code { get; set; }
        
        /// <summary>
        /// Osdp and Ftdi stay null when their objects are absent, so check them before reading
        /// Code.
        /// </summary>
        [JsonProperty(PropertyName = "osdp")]
        public VendorOsdpInformation Osdp { get; set; }

        [JsonProperty(PropertyName = "ftdi")]
        public VendorFtdiInformation Ftdi { get; set; }
    }

    public class VendorOsdpInformation
    {
        [JsonProperty(PropertyName = "code")]
        public int Code { get; set; }
    }

    public class VendorFtdiInformation
    {
        [JsonProperty(PropertyName = "code")] 
        public int Code { get; set; }
    }
}
