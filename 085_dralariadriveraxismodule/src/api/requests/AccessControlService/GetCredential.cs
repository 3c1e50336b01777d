/*
 * Builds a credential lookup for one or more tokens. The factory methods fill Tokens, and Content
 * wraps that list in a GetCredentialRoot body.
 */
using dralaria.driver.axis.module.api.requests.access_control_service.get_credential;
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record GetCredential : AccessControlRequest, ITokensRequest
{
    private GetCredential()
    {
    }

    public static GetCredential Create(string token){
        return new()
        {
            Tokens = new() { token }
        };
    }

    /// <summary>
    /// Stores the caller's list itself, not a copy, so later edits to it change the body that
    /// Content produces.
    /// </summary>
    public static GetCredential Create(List<string> tokens)
    {
        return new() { Tokens = tokens };
    }
    
    public List<string> Tokens
    {
        get => _tokens;
        private set => _tokens = value;
    }

    private List<string> _tokens = new List<string>();


    /// <summary>
    /// A new root is built on each read, so it reflects Tokens as they are at that moment.
    /// </summary>
    public override object? Content => new GetCredentialRoot(Tokens);
}
