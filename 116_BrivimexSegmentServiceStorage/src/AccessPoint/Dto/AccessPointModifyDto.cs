/*
 * Inherited mutation fields plus a Required.Always id; JSON without an id fails deserialization.
 */
namespace Brivimex.Segment.Service.Storage.AccessPoint.Dto
{
    using Newtonsoft.Json;
    using Brivimex.AccessPoint.Dto;

    public class AccessPointModifyDto : AccessPointMutationDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }
    }
}
