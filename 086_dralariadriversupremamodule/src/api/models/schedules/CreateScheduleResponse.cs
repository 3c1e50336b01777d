/*
 * Reads the created schedule detail back from the "Schedule" key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.schedules;

public class CreateScheduleResponse : BioStarApiResponse
{
    [JsonPropertyName("Schedule")]
    public BioStarScheduleDetail? Schedule { get; set; }
}
