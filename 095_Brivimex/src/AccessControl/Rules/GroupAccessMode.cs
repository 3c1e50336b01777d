using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Brivimex.AccessControl.Rules
{
    /// <summary>
    ///     How to rule access for the profile when profile is included in group.
    /// </summary>
    public class GroupAccessMode
    {
        /// <summary>
        ///     Type of group mode.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        [JsonRequired]
        public GroupAccessModeType ModeType { get; set; }

        /// <summary>
        ///     Collections of visitors ids.
        /// </summary>
        [JsonProperty(PropertyName = "visitors_ids")]
        public HashSet<string> VisitorsIds { get; set; }

        /// <summary>
        ///    Collections of operators ids.
        /// </summary>
        [JsonProperty(PropertyName = "operators_ids")]
        [JsonRequired]
        public HashSet<string> OperatorsIds { get; set; }

        /// <summary>
        ///     Constructor.
        /// </summary>
        public GroupAccessMode()
        {
        }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="type">Type of group mode.</param>
        public GroupAccessMode(GroupAccessModeType type)
        {
            this.ModeType = type;
        }

        /// <summary>
        ///     Adds visitors ids to existing collection.
        /// </summary>
        /// <param name="visitorsIds">Visitors ids.</param>
        public void VisitorsIdsAdd(IEnumerable<string> visitorsIds)
        {
            // A null collection is created straight from the input, which drops duplicates through
            // HashSet itself. Otherwise each id is added one by one, so existing ids are kept. A
            // null argument throws in either branch.
            if (VisitorsIds is null)
                VisitorsIds = new HashSet<string>(visitorsIds);
            else
                foreach (string visitorId in visitorsIds)
                    VisitorIdAdd(visitorId);
        }

        /// <summary>
        ///     Adds visitor id to existing collection.
        /// </summary>
        /// <param name="visitorId">Visitor id.</param>
        public void VisitorsIdAdd(string visitorId)
        {
            // Creates the set lazily on first use, so callers need not set VisitorsIds beforehand.
            if (VisitorsIds is null)
                VisitorsIds = new HashSet<string>() {visitorId};
            else
                VisitorIdAdd(visitorId);
        }

        /// <summary>
        ///     Adds operators ids to existing collection.
        /// </summary>
        /// <param name="operatorsIds">Operators ids.</param>
        public void OperatorsIdsAdd(IEnumerable<string> operatorsIds)
        {
            // Same lazy creation and merge rules as for visitors. OperatorsIds is JsonRequired, so
            // it must be non-null by the time the object is serialized.
            if (OperatorsIds is null)
                OperatorsIds = new HashSet<string>(operatorsIds);
            else
                foreach (string operatorId in operatorsIds)
                    OperatorIdAdd(operatorId);
        }

        /// <summary>
        ///     Adds operator id to existing collection.
        /// </summary>
        /// <param name="operatorId">Operator id.</param>
        public void OperatorsIdAdd(string operatorId)
        {
            if (OperatorsIds is null)
                OperatorsIds = new HashSet<string>() {operatorId};
            else
                OperatorIdAdd(operatorId);
        }

        /// <summary>
        /// Called only after the public methods have ensured that VisitorsIds is non-null. Adding
        /// an id that is already present leaves the set unchanged.
        /// </summary>
        private void VisitorIdAdd(string visitorId)
        {
            if (!VisitorsIds.Contains(visitorId))
                VisitorsIds.Add(visitorId);
        }

        /// <summary>
        /// Called only after OperatorsIds is known to be non-null.
        /// </summary>
        private void OperatorIdAdd(string operatorId)
        {
            if (!OperatorsIds.Contains(operatorId))
                OperatorsIds.Add(operatorId);
        }
    }
}
