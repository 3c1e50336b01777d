/*
 * Links one subject to one territory as an ownership record, by the subject and territory ids.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using Newtonsoft.Json;

    public class TerritoryOwnerDto
    {
        /// <summary>
        ///     Subject identifier.
        /// </summary>
        [JsonProperty(PropertyName = "subject_id")]
        public string SubjectId { get; set; }

        /// <summary>
        ///     Territory identifier.
        /// </summary>
        [JsonProperty(PropertyName = "territory_id")]
        public string TerritoryId { get; set; }
    }
}
