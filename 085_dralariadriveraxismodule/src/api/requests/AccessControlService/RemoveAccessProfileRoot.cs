/*
 * Defines the JSON body for removing access profiles. The outer record supplies the
 * "pacsaxis:RemoveAccessProfile" key and the inner one supplies the "Token" array. With tokens
 * ["a","b"], System.Text.Json writes {"pacsaxis:RemoveAccessProfile":{"Token":["a","b"]}}. The
 * parameterless constructors leave an empty list.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record PacsaxisRemoveAccessProfile
{
    public PacsaxisRemoveAccessProfile()
    {
        
    }

    public PacsaxisRemoveAccessProfile(List<string> tokens)
    {
        Tokens = tokens;
    }
    public PacsaxisRemoveAccessProfile(string token)
    {
        Tokens = new() { token };
    }
    /// <summary>
    /// The plural Tokens property is written under the singular "Token" key.
    /// </summary>
    [JsonPropertyName("Token")]
    public List<string> Tokens
    {
        get => _tokens;
        set => _tokens = value;
    }

    private List<string> _tokens = new List<string>();
    
}


public record RemoveAccessProfileRoot
{
    public RemoveAccessProfileRoot()
    {
        
    }

    public RemoveAccessProfileRoot(List<string> tokens)
    {
        pacsaxisRemoveAccessProfile = new PacsaxisRemoveAccessProfile(tokens);   
    }

    public RemoveAccessProfileRoot(string token)
    {
        pacsaxisRemoveAccessProfile = new PacsaxisRemoveAccessProfile(new List<string>() { token });
    }

    
    [JsonPropertyName("pacsaxis:RemoveAccessProfile")]
    public PacsaxisRemoveAccessProfile pacsaxisRemoveAccessProfile
    {
        get => _removeAccessProfile;
        set => _removeAccessProfile = value;
    }

    /// <summary>
    /// This default is what the parameterless constructor keeps, and it serializes as an empty
    /// Token array.
    /// </summary>
    private PacsaxisRemoveAccessProfile _removeAccessProfile  = new();
}
