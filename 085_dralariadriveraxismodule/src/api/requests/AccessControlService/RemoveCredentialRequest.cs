/*
 * Defines the body for removing credentials. RemoveCredentialRoot nests a PacsaxisRemoveCredential
 * under the JSON key pacsaxis:RemoveCredential, which holds the tokens as an array under Token, so
 * tokens a and b serialize as {"pacsaxis:RemoveCredential":{"Token":["a","b"]}}. The single-token
 * constructors wrap the token in a one-element list.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record PacsaxisRemoveCredential
{
    private List<string> _tokens = [];

    public PacsaxisRemoveCredential()
    { }

    public PacsaxisRemoveCredential(List<string> tokens)
    {
        Tokens = tokens;
    }

    public PacsaxisRemoveCredential(string token)
    {
        Tokens = [ token ];
    }

    [JsonPropertyName("Token")]
    public List<string> Tokens { get => _tokens; set => _tokens = value; }
}

public record RemoveCredentialRoot
{
    /// <summary>
    /// Defaults to an empty token list so the parameterless form starts non-null.
    /// </summary>
    private PacsaxisRemoveCredential _pacsaxisRemoveCredential = new();

    public RemoveCredentialRoot()
    { }

    public RemoveCredentialRoot(List<string> tokens)
    {
        pacsaxisRemoveCredential = new PacsaxisRemoveCredential(tokens);
    }

    public RemoveCredentialRoot(string token)
    {
        pacsaxisRemoveCredential = new PacsaxisRemoveCredential( [ token ] );
    }

    [JsonPropertyName("pacsaxis:RemoveCredential")]
    public PacsaxisRemoveCredential pacsaxisRemoveCredential { get => _pacsaxisRemoveCredential; set => _pacsaxisRemoveCredential = value; }
}

public record RemoveCredentialResponse
{
}
