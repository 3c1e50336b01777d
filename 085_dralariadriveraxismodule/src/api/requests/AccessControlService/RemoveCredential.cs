/*
 * Builds an access-control request that removes credentials by token. Create stores the tokens,
 * and each read of Content wraps the current Tokens list in a new RemoveCredentialRoot, so tokens
 * set afterwards are included.
 */
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record RemoveCredential : AccessControlRequest, ITokensRequest
{
    private List<string> _tokens = [];

    private RemoveCredential()
    {

    }

    public static RemoveCredential Create(List<string> tokens)
    { return new() { Tokens = tokens }; }

    public static RemoveCredential Create(string token)
    { return new() { Tokens = [ token ] }; }

    public override object Content => new RemoveCredentialRoot(Tokens);

    public List<string> Tokens { get => _tokens; set => _tokens = value; }
}
