/*
 * Request carrying the token plus a license string, sent to the license-import endpoint path.
 */
namespace dralaria.driver.ixdalin.module.api.requests.system;

public record LicenseInformationImportRequest : BaseRequest
{
    public override string Url => "/Api/System/ImportLicenseInfo";

    public LicenseInformationImportRequest(string token, string license) : base(token)
    {
        License = license;
    }

    /// <summary>
    /// Unlike Token, this has no JsonPropertyName, so its JSON name follows the serializer's
    /// settings.
    /// </summary>
    public string License { get; set; }
}
