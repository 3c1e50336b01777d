/*
 * Empty record that serializes as an empty JSON object body.
 */
namespace dralaria.driver.axis.module.api.requests.ScheduleService;

public record AxschGetScheduleList
{
}
