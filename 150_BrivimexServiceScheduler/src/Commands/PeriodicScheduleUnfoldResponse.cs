/*
 * Response to schedule_unfold, which shares its command name with the arguments and returns
 * occurrences as LocalDateTime values that carry no time zone.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using NodaTime;

    [Name("schedule_unfold")]
    public class PeriodicScheduleUnfoldResponse
    {
        [JsonProperty("recurrences")]
        public List<LocalDateTime> Recurrences { get; set; }
    }
}
