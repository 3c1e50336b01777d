/*
 * Request contract that adds a single read-only token to the base Service and Content.
 */
namespace dralaria.driver.axis.module.api.requests.interfaces;

public interface ITokenRequest : IAxisBaseRequest
{
    string Token { get; }
}
