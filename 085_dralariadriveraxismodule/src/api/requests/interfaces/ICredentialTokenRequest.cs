/*
 * Request contract that adds one read-only credential token to the base Service and Content.
 */
namespace dralaria.driver.axis.module.api.requests.interfaces;

public interface ICredentialTokenRequest : IAxisBaseRequest
{
    string CredentialToken { get; }
}
