/*
 * Wraps one access point token behind a private constructor, so Create is the only way to build
 * it. Content is inherited and stays null.
 */
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record GetAccessPoint : AccessControlRequest, ITokenRequest
{
    private GetAccessPoint()
    {
    }

    public static GetAccessPoint Create(string token)
    {
        return new() { Token = token };
    }

    public string Token
    {
        get => _token; 
        private set => _token = value; 
    }

    private string _token  = string.Empty;
}
