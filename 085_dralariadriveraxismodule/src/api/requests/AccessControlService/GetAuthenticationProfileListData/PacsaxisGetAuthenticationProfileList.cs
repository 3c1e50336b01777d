/*
 * With no members, it serializes as an empty JSON object.
 */
namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetAuthenticationProfileListData;

public record PacsaxisGetAuthenticationProfileList
{
}
