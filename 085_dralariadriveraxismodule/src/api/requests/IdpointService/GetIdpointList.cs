/*
 * Builds an identity-point list request whose body is a new, empty GetIdPointListRoot object.
 */
using dralaria.driver.axis.module.api.requests.IdpointService.GetIdpointListData;

namespace dralaria.driver.axis.module.api.requests.IdpointService;

public record GetIdpointList : IdPointRequest
{
    public override object? Content => new GetIdPointListRoot()
    {
    };
}
