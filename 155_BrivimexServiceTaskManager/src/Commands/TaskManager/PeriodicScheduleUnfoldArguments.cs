using Newtonsoft.Json;
using NodaTime;
using Brivimex.Scheduler;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// Retrieves the scheduled recurrence dates for the task.
    /// </summary>
    [Name("schedule_unfold")]
    public class PeriodicScheduleUnfoldArguments
    {
        /// <summary>
        /// The rule of the task.
        /// </summary>
        [JsonProperty(PropertyName = "rule")]
        [JsonRequired]
        public RecurrenceRule Rule { get; set; }
        
        /// <summary>
        /// The period of the task.
        /// </summary>
        [JsonProperty(PropertyName = "period")]
        public LocalDateTimeInterval Period { get; set; }
        
        /// <summary>
        /// The number of recurrence dates.
        /// </summary>
        [JsonProperty(PropertyName = "count")]
        public uint Count { get; set; }
    }
}
