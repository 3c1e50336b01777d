/*
 * Schedule request whose body is a new GetScheduleListRoot on each read.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.ScheduleService;

public record GetScheduleList
    : ScheduleRequest
{
    public override object Content => new GetScheduleListRoot();
}
