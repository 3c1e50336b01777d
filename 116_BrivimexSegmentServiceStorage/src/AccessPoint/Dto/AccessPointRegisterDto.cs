/*
 * Adds a Required.Always node name, read from the JSON key node, to the same-named
 * CustomAccessPointManager register DTO. That base must be named in full because the short name
 * here means this class.
 */
namespace Brivimex.Segment.Service.Storage.AccessPoint.Dto
{
    using Newtonsoft.Json;
    using Brivimex.Service.CustomAccessPointManager.Dto;

    public class AccessPointRegisterDto : Brivimex.Service.CustomAccessPointManager.Dto.AccessPointRegisterDto
    {
        /// <summary>
        /// Имя узла.
        /// </summary>
        [JsonProperty(PropertyName = "node", Required = Required.Always)]
        public string NodeName { get; set; }
    }
}
