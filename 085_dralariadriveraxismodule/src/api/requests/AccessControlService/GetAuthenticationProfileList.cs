/*
 * Requests the authentication profile list and returns a fresh GetAuthenticationProfileListRoot as
 * the body whenever Content is read.
 */
using dralaria.driver.axis.module.api.requests.AccessControlService.GetAuthenticationProfileListData;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record GetAuthenticationProfileList : AccessControlRequest
{
    public override object? Content => new GetAuthenticationProfileListRoot();
}
