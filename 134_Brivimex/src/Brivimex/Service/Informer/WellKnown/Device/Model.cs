/*
 * JSON shapes for a device model, its OSDP settings, the category name constants and the OSDP
 * priority enum.
 */
using Newtonsoft.Json;
using Brivimex.Service.Informer.Client.WellKnown;
using Brivimex.Service.Informer.WellKnown.Device;

namespace Brivimex.Service.Informer.WellKnown.Device
{
    public class Model
    {
        /// <summary>
        /// Vendor and Name are both [JsonRequired], so Newtonsoft throws if either key is missing
        /// from the input.
        /// </summary>
        [JsonProperty(PropertyName = "vendor")]
        [JsonRequired]
        public string Vendor { get; set; }
        
        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so a missing "model_version" reads as null rather than 0.
        /// </summary>
        [JsonProperty(PropertyName = "model_version")]
        public uint? ModelVersion { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
        
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }


        [JsonProperty(PropertyName = "categories")]
        public System.StringCollection Categories { get; set; }

        [JsonProperty(PropertyName = "osdp")]
        public ModelOsdpInformation Osdp { get; set; }


        /// <summary>
        /// Never read from or written to JSON; it stays null until code assigns it.
        /// </summary>
        [JsonIgnore]
        public Vendor VendorItem { get; set; }

        /// <summary>
        /// Like VendorItem, this is excluded from JSON and stays null until assigned.
        /// </summary>
        [JsonIgnore]
        public System.Collections.Generic.List<EntryItem> CategoryItems { get; set; }
        
    }

    public class ModelOsdpInformation
    {
        /// <summary>
        /// Not nullable, so an "osdp" object without "default_priority" gets High, the enum's first
        /// value (0).
        /// </summary>
        [JsonProperty(PropertyName = "default_priority")]
        public ModelOsdpPriorityType DefaultPriority { get; set; }
    }

    public static class ModelCategory
    {
        /// <summary>
        /// Osdp over rs-232, rs-485, ...
        /// </summary>
        public const string Osdp = "osdp";
        
        /// <summary>
        /// Desk top reader based on RS-232 communication
        /// </summary>
        public const string DesktopReader = "desktop_reader";
        
        /// <summary>
        /// Network controller, based on Ethernet communication
        /// </summary>
        public const string NetworkController = "nc";
    }

    public enum ModelOsdpPriorityType
    {
        /// <summary>
        /// Newtonsoft writes "high" and "low" only when a StringEnumConverter is in use; otherwise
        /// it writes the numbers 0 and 1.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "high")]
        High,
        
        [System.Runtime.Serialization.EnumMember(Value = "low")]
        Low,        
    }
    
}
