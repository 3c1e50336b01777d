/*
 * Extends BaseFilter with three task criteria, serialized under snake_case JSON names and given
 * titles from the TaskFilterTitle resource. CorrelationData is a JToken, so it accepts any JSON
 * shape. Title is a HashSet, so repeated titles collapse into one entry. Enabled is a nullable
 * bool, so it can be left unset, and its boolean UI control is marked clearable.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Filter;
using Brivimex.Service.TaskManager.Filters.Resources;
using Brivimex.UISchema.Attributes;
using System.Collections.Generic;

namespace Brivimex.Service.TaskManager.Filters
{
    /// <summary>
    /// Adds no logic, only properties, to what BaseFilter provides.
    /// </summary>
    public class TaskFilter : BaseFilter
    {
        #region Properties

        /// <summary>
        /// Correlation data.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        [TitleLocalized(typeof(TaskFilterTitle))]
        public JToken CorrelationData { get; set; }

        /// <summary>
        /// Task titles.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        [UIControlStringArray]
        [TitleLocalized(typeof(TaskFilterTitle))]
        public HashSet<string> Title { get; set; }

        /// <summary>
        /// Flag signalling the status of the entities.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        [TitleLocalized(typeof(TaskFilterTitle))]
        [UIControlBoolean(Clearable = true)]
        public bool? Enabled { get; set; }
        #endregion
    }
}
