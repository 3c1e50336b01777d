/*
 * Summary form of an access point model, as returned by access_point_models_list; it carries the
 * same fields as AccessPointModelDto except the configuration schema.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using Brivimex.Service.CustomAccessPointManager;
using Brivimex.Service.CustomAccessPointManager.Resources;

namespace Brivimex.Service.CustomAccessPointManager.Dto
{
    #region Class Declaration

    [Name("access_point_model")]
    public class AccessPointModelDigestDto
    {
        #region Attribute Properties

        /// <summary>
        /// JsonRequired makes deserialization fail when name or title is missing or null, while
        /// description and categories may be absent.
        /// </summary>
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

        #endregion
    }

    #endregion
}
