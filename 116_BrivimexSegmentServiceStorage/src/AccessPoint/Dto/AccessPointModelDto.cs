using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Node.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Dto
{
    /// <summary>
    /// Модели точек доступа узла.
    /// </summary>
    public class AccessPointModelDto
    {
        /// <summary>
        /// Узел.
        /// </summary>
        [JsonProperty(PropertyName = "node")]
        public NodeDigestDto Node { get; set; }

        /// <summary>
        /// Модели оборудования.
        /// </summary>
        [JsonProperty(PropertyName = "models")]
        public List<Brivimex.Service.CustomAccessPointManager.Dto.AccessPointModelDto> Models { get; set; }
    }
}
