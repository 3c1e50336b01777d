/*
 * Requests the access controller list. Each read of Content builds a fresh GetAccessControllerRoot
 * as the body.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessControllerServiceData;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record GetAccessControllerList : AccessControlRequest
{
    public override object? Content => new GetAccessControllerRoot();
}
