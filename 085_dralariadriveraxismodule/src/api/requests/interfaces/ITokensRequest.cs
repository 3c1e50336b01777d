/*
 * Request contract that adds a read-only list of tokens to the base Service and Content.
 */
namespace dralaria.driver.axis.module.api.requests.interfaces;

public interface ITokensRequest : IAxisBaseRequest
{
    public List<string> Tokens { get; }
}
