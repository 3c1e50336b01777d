/*
 * Carries the arguments of the schedule_unfold command: a required recurrence rule plus an
 * optional period and an optional count.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using NodaTime;
    using Newtonsoft.Json;
    using Brivimex.Scheduler;

    [Name("schedule_unfold")]
    public class PeriodicScheduleUnfoldArguments
    {
        [JsonProperty(PropertyName = "rule")]
        [JsonRequired]
        public RecurrenceRule Rule { get; set; }

        [JsonProperty(PropertyName = "period")]
        public LocalDateTimeInterval Period { get; set; }

        /// <summary>
        /// Typed as uint, so a negative count cannot be expressed; when JSON omits "count" it stays
        /// 0.
        /// </summary>
        [JsonProperty(PropertyName = "count")]
        public uint Count { get; set; }
    }
}
