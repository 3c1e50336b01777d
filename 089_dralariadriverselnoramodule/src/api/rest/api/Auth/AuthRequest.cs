/*
 * Holds login credentials; user name and password default to empty strings, not null.
 */
namespace dralaria.driver.selnora.module.api.rest.api.Auth;

public record AuthRequest
{
    public string UserName { get; set; }
    public string Password { get; set; }

    public AuthRequest()
    {
        UserName = string.Empty;
        Password = string.Empty;
    }
}
