/*
 * JSON shape of a model's composition: the vendor and model names plus the logical devices the
 * model contains.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Service.Sys2Dev.Dto;

namespace Brivimex.Service.Informer.WellKnown.Device.Composition
{
    public class ModelComposition
    {
        /// <summary>
        /// Newtonsoft throws while deserializing if "vendor" or "model" is absent.
        /// </summary>
        [JsonProperty(PropertyName = "vendor")]
        [JsonRequired]
        public string Vendor { get; set; }
        
        [JsonProperty(PropertyName = "model")]
        [JsonRequired]
        public string Model { get; set; }

        /// <summary>
        /// Read from "_devices"; stays null when that key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "_devices")]
        public List<LogicalDeviceDto> Devices { get; set; }
    }
}
