/*
 * Wraps the credential tokens under the "pacsaxis:GetCredential" key, so ["t1"] serializes as
 * {"pacsaxis:GetCredential":{"Token":["t1"]}}.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.access_control_service.get_credential;

public record GetCredentialRoot
{

    public GetCredentialRoot(List<string> tokens)
    {
        pacsaxisGetCredential = new PacsaxisGetCredential(tokens);
    }

    public GetCredentialRoot(string token)
    {
        pacsaxisGetCredential = new PacsaxisGetCredential(new() { token });
    }
    
    [JsonPropertyName("pacsaxis:GetCredential")]
    public PacsaxisGetCredential pacsaxisGetCredential {
        get => _getCredential;
        set => _getCredential = value;
    }

    /// <summary>
    /// This initializer runs before either constructor, which then replaces it.
    /// </summary>
    private PacsaxisGetCredential _getCredential = new(new());


}
