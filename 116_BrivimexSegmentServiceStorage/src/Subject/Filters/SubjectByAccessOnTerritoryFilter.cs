/*
 * Filters subjects by a required set of territory ids.
 */
using Newtonsoft.Json;

using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Subject.Filters
{
    public class SubjectByAccessOnTerritoryFilter : Brivimex.Filter.BaseFilter
    {
        /// <summary>
        /// Deserialization fails if territory_ids is missing or null, and duplicate ids collapse in
        /// the set.
        /// </summary>
        [JsonProperty(PropertyName = "territory_ids")]
        [JsonRequired]
        public HashSet<string> TerritoryIds { get; set; }

        public SubjectByAccessOnTerritoryFilter()
        {

        }
    }
}
