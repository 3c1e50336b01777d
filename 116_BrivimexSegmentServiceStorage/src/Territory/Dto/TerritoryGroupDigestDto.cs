/*
 * Short form of a territory group: a required id and title, plus the parent group id.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using Newtonsoft.Json;

    public class TerritoryGroupDigestDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title", Required = Required.Always)]
        public string Title { get; set; }

        /// <summary>
        /// Not required, so a group without a parent can omit it.
        /// </summary>
        [JsonProperty(PropertyName = "parent_group_id")]
        public string ParentGroupId { get; set; }
    }
}
