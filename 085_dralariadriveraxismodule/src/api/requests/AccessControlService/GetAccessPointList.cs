/*
 * Requests the access point list, with Content creating a new GetAccessPointListRoot body on every
 * read.
 */
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record GetAccessPointList : AccessControlRequest
{
    public override object? Content => new GetAccessPointListRoot();

}
