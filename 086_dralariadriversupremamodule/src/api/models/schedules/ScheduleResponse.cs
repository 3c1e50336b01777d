/*
 * Reads one schedule detail from the "Schedule" key of the response.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.schedules;

public class ScheduleResponse : BioStarApiResponse
{
    [JsonPropertyName("Schedule")]
    public BioStarScheduleDetail? Schedule { get; set; }
}
