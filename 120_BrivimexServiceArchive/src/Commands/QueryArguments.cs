/*
 * Arguments for the query command: optional pagination, sort order, a timestamp interval and a
 * group of event-derived criteria, each bound to a snake_case JSON key. Every criterion is a
 * HashSet, so a value repeated in the JSON array is kept once, and a key left out stays null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Brivimex.API;
using Brivimex.Bus.Mqtt;
using Brivimex.Event;
using Brivimex.Service.Archive.Filters;

namespace Brivimex.Service.Archive.Commands
{
    /// <summary>
    /// The literal matches the value of ArchiveAPI.Commands.Query.
    /// </summary>
    [Name("query")]
    public class QueryArguments
    {
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }

        /// <summary>
        /// IgnoreAndPopulate with this DefaultValue sets Desc when the order key is missing, and
        /// leaves Desc out of serialized output.
        /// </summary>
        [DefaultValue(OrderType.Desc)]
        [JsonProperty(PropertyName = "order", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public OrderType Order { get; set; }

        /// <summary>
        /// This is a DateTimeOffsetInterval, while QueryFilter uses a nullable
        /// DateTimeOffsetComplexInterval under the same key.
        /// </summary>
        [JsonProperty(PropertyName = "timestamp_interval")]
        public DateTimeOffsetInterval TimestampInterval { get; set; }

        #region From event

        [JsonProperty(PropertyName = "event_categories")]
        public HashSet<EventCategoryType> EventCategories { get; set; }

        [JsonProperty(PropertyName = "event_names")]
        public HashSet<ApiQualifiedName> EventNames { get; set; }

        [JsonProperty(PropertyName = "operator_ids")]
        public HashSet<string> OperatorIDs { get; set; }

        [JsonProperty(PropertyName = "operator_names")]
        public HashSet<string> OperatorNames { get; set; }

        [JsonProperty(PropertyName = "node_ids")]
        public HashSet<string> NodeIDs { get; set; }

        [JsonProperty(PropertyName = "device_ids")]
        public HashSet<string> DeviceIDs { get; set; }

        [JsonProperty(PropertyName = "territory_ids")]
        public HashSet<string> TerritoryIDs { get; set; }

        [JsonProperty(PropertyName = "territory_group_ids")]
        public HashSet<string> TerritoryGroupIDs { get; set; }

        [JsonProperty(PropertyName = "access_point_ids")]
        public HashSet<string> AccessPointIDs { get; set; }

        [JsonProperty(PropertyName = "department_ids")]
        public HashSet<string> DepartmentIDs { get; set; }

        [JsonProperty(PropertyName = "subject_type_ids")]
        public HashSet<string> SubjectTypeIDs { get; set; }

        [JsonProperty(PropertyName = "subject_ids")]
        public HashSet<string> SubjectIDs { get; set; }

        [JsonProperty(PropertyName = "reasons")]
        public HashSet<string> Reasons { get; set; }

        #endregion
    }
}
