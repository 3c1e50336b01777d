/*
 * Carries an auth header and token, valid only while non-empty and before its local-time expiry.
 */
namespace dralaria.driver.diss.module.models;

internal record struct AuthContext(string AuthHeader, string Token, DateTime TokenExpiry)
{
    public readonly bool IsTokenValid => !string.IsNullOrEmpty(Token) && TokenExpiry > DateTime.Now;
}
