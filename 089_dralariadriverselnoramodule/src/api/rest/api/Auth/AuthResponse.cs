/*
 * Login result adding session id, user name and referrer URL to the base response fields, each
 * defaulting to empty string.
 */
namespace dralaria.driver.selnora.module.api.rest.api.Auth;

public record AuthResponse : BaseResponse
{
    public string SessionId { get; set; }
    public string UserName { get; set; }
    public string ReferrerUrl { get; set; }

    public AuthResponse()
    {
        SessionId = string.Empty;
        UserName = string.Empty;
        ReferrerUrl = string.Empty;
    }
}
