/*
 * Token-only request for the license-query endpoint; the body holds nothing beyond the inherited
 * token.
 */
using dralaria.driver.ixdalin.module.api.requests;

namespace dralaria.driver.ixdalin.module.api.requests.system;

public record LicenseInformationQueryRequest : BaseRequest
{
    public override string Url => "/Api/System/QueryLicenseInfo";

    public LicenseInformationQueryRequest(string token) : base(token)
    {
    }
}
