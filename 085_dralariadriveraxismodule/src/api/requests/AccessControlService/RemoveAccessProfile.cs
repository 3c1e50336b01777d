/*
 * Builds a request to remove access profiles by token, wrapping Tokens in a
 * RemoveAccessProfileRoot as the body.
 */
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record RemoveAccessProfile : AccessControlRequest , ITokensRequest
{
    private RemoveAccessProfile()
    {
    }

    public static RemoveAccessProfile Create(List<string> tokens){
            return new()
            {
                Tokens = tokens
            };
        }

    /// <summary>
    /// A single token becomes a one-element list, so "p1" gives ["p1"].
    /// </summary>
    public static RemoveAccessProfile Create(string token)
    {
        return new RemoveAccessProfile() 
        { 
            Tokens = new() { token} 
        };
    }

    public override object? Content => new RemoveAccessProfileRoot(Tokens);

    /// <summary>
    /// Unlike the other token requests, this setter is public, so callers can replace the token
    /// list after Create.
    /// </summary>
    public List<string> Tokens { 
        get => _tokens; 
        set => _tokens = value; 
    }

    private List<string> _tokens = new List<string>();
}
