/*
 * Event named schedule_tick carrying a schedule ID and its JSON data payload; neither property is
 * required during deserialization.
 */
namespace Brivimex.Service.Scheduler.Events
{
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;

    [Name("schedule_tick")]
    public class PeriodicScheduleTickEvent
    {
        [JsonProperty(PropertyName = "id")] public string ID { get; set; }

        [JsonProperty(PropertyName = "data")] public JToken Data { get; set; }
    }
}
