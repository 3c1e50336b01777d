/*
 * Holds the tokens for a credential lookup, written as a JSON array named "Token". The list passed
 * to the constructor replaces the field's initial empty list.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.access_control_service.get_credential;

public record PacsaxisGetCredential
{
    public PacsaxisGetCredential(List<string> tokens)
    {
        Tokens = tokens;
    }
    
    [JsonPropertyName("Token")]
    public List<string> Tokens
    {
        get => _tokens;
        set => _tokens = value;
    }

    private List<string> _tokens = new();
    
    
}
