/*
 * Requests the credential list. Content returns a new GetCredentialListRoot each time.
 */
using dralaria.driver.axis.module.api.requests.AccessControlService.GetCredentialListData;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record GetCredentialList : AccessControlRequest
{
    public override object? Content => new GetCredentialListRoot();
}
