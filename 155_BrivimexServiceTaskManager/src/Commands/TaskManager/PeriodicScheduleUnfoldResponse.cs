using System.Collections.Generic;
using Newtonsoft.Json;
using NodaTime;
using Brivimex.Scheduler;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// Retrieves the scheduled recurrence dates for the task.
    /// </summary>
    [Name("schedule_unfold")]
    public class PeriodicScheduleUnfoldResponse
    {
        /// <summary>
        /// The recurrence dates.
        /// </summary>
        [JsonProperty("recurrences")]
        public List<LocalDateTime> Recurrences { get; set; }
    }
}
