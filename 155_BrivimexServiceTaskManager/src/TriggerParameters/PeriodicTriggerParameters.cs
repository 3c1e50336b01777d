using FluentValidation;
using Newtonsoft.Json;
using Brivimex.Scheduler;
using Brivimex.Validation;

namespace Brivimex.Service.TaskManager.TriggerParameters
{
    /// <summary>
    /// Settings for a trigger that fires on a recurrence rule.
    /// </summary>
    public class PeriodicTriggerParameters
    {
        #region Properties

        /// <summary>
        /// Rule according to RFC 5545 that specifies periodic events or recurring events.
        /// </summary>
        [JsonRequired]
        [JsonProperty(PropertyName = "rule")]
        public RecurrenceRule Rule { get; set; } = default!;

        #endregion
    }
}
