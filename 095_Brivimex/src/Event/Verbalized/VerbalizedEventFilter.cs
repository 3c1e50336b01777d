/*
 * Lists selection criteria for verbalized events as sets of allowed categories, event names,
 * reasons and operator, subject, department, territory, access point and device identifiers, each
 * under its own snake_case JSON name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Brivimex.API;

namespace Brivimex.Event.Verbalized
{
    public class VerbalizedEventFilter
    {
        /// <summary>
        /// Each set is read from a JSON array; repeated entries collapse to one because the
        /// collections are HashSets.
        /// </summary>
        [JsonProperty(PropertyName = "event_categories")]
        public HashSet<EventCategoryType> EventCategories { get; set; }

        /// <summary>
        /// Membership here rests on ApiQualifiedName's own equality and hash code.
        /// </summary>
        [JsonProperty(PropertyName = "event_names")]
        public HashSet<ApiQualifiedName> EventNames { get; set; }

        [JsonProperty(PropertyName = "reasons")]
        public HashSet<string> Reasons { get; set; }

        [JsonProperty(PropertyName = "operator_names")]
        public HashSet<string> OperatorNames { get; set; }

        [JsonProperty(PropertyName = "operator_ids")]
        public HashSet<string> OperatorIDs { get; set; }

        [JsonProperty(PropertyName = "subject_ids")]
        public HashSet<string> SubjectIDs { get; set; }

        [JsonProperty(PropertyName = "department_ids")]
        public HashSet<string> DepartmentIDs { get; set; }

        [JsonProperty(PropertyName = "territory_ids")]
        public HashSet<string> TerritoryIDs { get; set; }

        [JsonProperty(PropertyName = "territory_group_ids")]
        public HashSet<string> TerritoryGroupIDs { get; set; }

        [JsonProperty(PropertyName = "access_point_ids")]
        public HashSet<string> AccessPointIDs { get; set; }

        [JsonProperty(PropertyName = "device_ids")]
        public HashSet<string> DeviceIDs { get; set; }
    }
}
