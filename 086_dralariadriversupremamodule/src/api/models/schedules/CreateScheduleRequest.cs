/*
 * Request body that wraps the new schedule under the "Schedule" key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.schedules;

public class CreateScheduleRequest
{
    [JsonPropertyName("Schedule")]
    public CreateScheduleInput? Schedule { get; set; }
}
