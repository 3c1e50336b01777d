/*
 * Wraps the empty schedule-list body under the single key "axsch:GetScheduleList", so a new root
 * serializes as {"axsch:GetScheduleList":{}}.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.ScheduleService;

public record GetScheduleListRoot
{
    AxschGetScheduleList _axschGetScheduleList;

    [JsonPropertyName("axsch:GetScheduleList")]
    public AxschGetScheduleList axschGetScheduleList { get => _axschGetScheduleList; set => _axschGetScheduleList = value; }

    public GetScheduleListRoot()
        : base()
    {
        // Filled here so a new root sends an empty object, not null.
        _axschGetScheduleList = new();
    }
}
