/*
 * Describes one conflicting connection by naming the start territory, final territory and access
 * point involved, each as a TitledId.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using Newtonsoft.Json;


    public class MergeConflict
    {
        [JsonProperty(PropertyName = "start_territory")]
        public TitledId StartTerritory { get; set; }

        [JsonProperty(PropertyName = "final_territory")]
        public TitledId FinalTerritory { get; set; }

        [JsonProperty(PropertyName = "access_point")]
        public TitledId AccessPoint { get; set; }
    }
}
