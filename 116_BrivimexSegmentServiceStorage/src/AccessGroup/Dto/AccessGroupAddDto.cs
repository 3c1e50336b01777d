using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto
{
    /// <summary>
    /// Input for creating a group. It has no Id, because the storage side assigns one.
    /// </summary>
    public class AccessGroupAddDto
    {
        /// <summary>
        /// Access Group title
        /// </summary>
        [JsonProperty(PropertyName = "title", Required = Required.Always)]
        public string Title { get; set; }

        /// <summary>
        /// Access Group description
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
       
        /// <summary>
        /// Indicates whether the Access Group is Private
        /// </summary>
        [JsonProperty(PropertyName ="is_private")]
        public bool IsPrivate { get; set; } = false;
        
        /// <summary>
        /// Collection of <see cref="AccessGroupCompositionAddDto"/>
        /// </summary>
        [JsonProperty(PropertyName = "compositions")]
        public List<AccessGroupCompositionAddDto> Compositions { get; set; } = new List<AccessGroupCompositionAddDto>();
    }
}
