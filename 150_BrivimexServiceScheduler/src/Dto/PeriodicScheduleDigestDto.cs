/*
 * Summary shape of a schedule, used by schedules_list, that leaves out rule, data and correlation
 * data.
 */
namespace Brivimex.Service.Scheduler.Dto
{
    using Newtonsoft.Json;

    [Name("periodic_schedule")]
    public class PeriodicScheduleDigestDto
    {
        /// <summary>
        /// Deserialization fails when "id" is missing or null, which is stricter than the add DTO,
        /// where ID is optional.
        /// </summary>
        [JsonRequired]
        [JsonProperty(PropertyName = "id")]
        public string ID { get; set; }

        [JsonProperty(PropertyName = "title")] public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public StringCollection Categories { get; set; }

        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }
    }
}
