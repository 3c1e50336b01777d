/*
 * Empty record, so a remove-schedule reply maps to no properties.
 */
namespace dralaria.driver.axis.module.api.requests.ScheduleService;

public record RemoveScheduleResponse
{
}
