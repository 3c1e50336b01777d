/*
 * Base record for every token-carrying request; its PrintMembers override makes ToString print a
 * fixed mask in place of the token.
 */
namespace dralaria.driver.bolid.module.api.models;

public record RequestWithToken
{
    /// <summary>
    /// Derived records' generated PrintMembers call this first, so their ToString output hides the
    /// token too.
    /// </summary>
    protected virtual bool PrintMembers(System.Text.StringBuilder builder)
    {
        builder.Append("Token = ");
        builder.Append("*******************");
        return true;
    }

    protected RequestWithToken(RequestWithToken original)
    {
        Token = original.Token;
    }

    public RequestWithToken()
    {
    }

    /// <summary>
    /// Starts as an empty string rather than null.
    /// </summary>
    public string Token { get; set; } = "";
}
