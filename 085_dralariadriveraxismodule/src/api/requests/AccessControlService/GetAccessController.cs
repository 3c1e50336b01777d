/*
 * Builds a request that carries a single access controller token. Instances come only from Create,
 * and because Content is not overridden the body stays null.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record GetAccessController : AccessControlRequest, ITokenRequest
{
    private GetAccessController()
    {
    }

    /// <summary>
    /// Token is set once here. Its setter is private, so it cannot change afterwards.
    /// </summary>
    public static GetAccessController Create(string token){
        return new GetAccessController{
            Token = token
        };
    }

    public string Token
    {
        get => _token;
        private set => _token = value;
    }

    private string _token = string.Empty;

}
