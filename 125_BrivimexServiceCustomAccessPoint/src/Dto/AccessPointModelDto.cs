/*
 * Full description of an access point model as returned by access_point_models_get, sharing the
 * "access_point_model" name and the digest form's fields and adding the configuration schema.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Service.CustomAccessPointManager.Commands;
using System;
using System.ComponentModel;
using Brivimex.Service.CustomAccessPointManager.Resources;

namespace Brivimex.Service.CustomAccessPointManager.Dto
{
    #region Class Declaration

    [Name("access_point_model")]
    public class AccessPointModelDto
    {
        #region Attribute Properties

        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public LocalizedString Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public LocalizedString Description { get; set; }
        
        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }
        
        /// <summary>
        /// Kept as a raw JObject, so the schema passes through without a typed model; it is null
        /// when the JSON has no configuration_schema.
        /// </summary>
        [JsonProperty(PropertyName = "configuration_schema")]
        public JObject ConfigurationSchema { get; set; }

        #endregion
    }

    #endregion
}
