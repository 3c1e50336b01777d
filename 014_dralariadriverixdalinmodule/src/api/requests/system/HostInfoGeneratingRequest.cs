/*
 * Request carrying only the inherited token, sent to the host-info generation endpoint path.
 */
using dralaria.driver.ixdalin.module.api.requests;

namespace dralaria.driver.ixdalin.module.api.requests.system;

public record HostInfoGeneratingRequest : BaseRequest
{
    public override string Url => "/Api/System/GenerateHostInfo";

    public HostInfoGeneratingRequest(string token) : base(token)
    {
    }
}
