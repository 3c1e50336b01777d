/*
 * Access point detach payload: the id list inherited from EntityIDs paired with one territory id.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using Newtonsoft.Json;

    public class TerritoryAccessPointsDetachDto : EntityIDs<string>
    {
        [JsonProperty(PropertyName = "territory_id")]
        public string TerritoryId { get; set; }
    }
}
