/*
 * Requests the access profile list. Content yields a new GetAccessProfileListRoot on each access.
 */
using dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessProfileListData;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record GetAccessProfileList : AccessControlRequest
{
    public override object? Content => new GetAccessProfileListRoot();

}
