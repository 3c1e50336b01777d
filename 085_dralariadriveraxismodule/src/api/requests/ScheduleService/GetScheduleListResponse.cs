using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.ScheduleService;

/// <summary>
///     Represents the response payload, from a GetScheduleList endpoint call, containing the schedules
/// </summary>
public record GetScheduleListResponse
{
    /// <summary>
    /// Starts empty so a response without a "Schedule" field still yields a list rather than null.
    /// </summary>
    private List<Schedule> _schedules;


    /// <summary>
    ///     Default constructor
    /// </summary>
    public GetScheduleListResponse()
    {
        _schedules = new();
    }



    /// <summary>The schedules defined on the device</summary>
    [JsonPropertyName("Schedule")]
    public List<Schedule> Schedules { get => _schedules; set => _schedules = value; }
}
