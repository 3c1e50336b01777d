/*
 * Request to register one access point: a required model string plus optional title, description,
 * correlation data, configuration and an enabled flag.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;

namespace Brivimex.Service.CustomAccessPointManager.Dto
{
    #region Class Declaration

    public class AccessPointRegisterDto
    {
        #region Attribute Properties

        [JsonProperty(PropertyName = "model")]
        [JsonRequired]
        public string Model { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
        
        /// <summary>
        /// JToken accepts any JSON value, whereas the configuration below must be a JSON object.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }

        [JsonProperty(PropertyName = "configuration")]
        public JObject Configuration { get; set; }

        /// <summary>
        /// Defaults to true, so a request that omits "enabled" yields true rather than false.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; } = true;

        #endregion
    }

    #endregion
}
