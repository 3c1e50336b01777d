/*
 * Reads the schedule list. Its rows sit under "ScheduleCollection", and the property stays null if
 * that key is absent.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.schedules;

public class ScheduleListResponse : BioStarApiResponse
{
    [JsonPropertyName("ScheduleCollection")]
    public BioStarScheduleCollection? ScheduleCollection { get; set; }
}
