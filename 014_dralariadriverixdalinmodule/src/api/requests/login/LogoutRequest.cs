using System.Text.Json.Serialization;
namespace dralaria.driver.ixdalin.module.api.requests.login;

/// <summary>
/// 登出请求 (/Api/Logout)
/// </summary>
public record LogoutRequest : BaseRequest
{
    /// <inheritdoc />
    [JsonIgnore] public override string Url => "/Api/Logout";

    /// <summary>
    /// 登出请求 (/Api/Logout)
    /// </summary>
    public LogoutRequest(string token) : base(token)
    {
    }
}
