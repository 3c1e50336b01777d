using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
namespace dralaria.driver.ixdalin.module.api.requests.login;

/// <summary>
/// 登入请求 (/Api/Login)
/// </summary>
public record LoginRequest
{
    /// <summary>
    /// 登入请求 (/Api/Login)
    /// </summary>
    [SetsRequiredMembers]
    public LoginRequest(string accountName, string password)
    {
        AccountName = accountName;
        Password = password;
    }

    /// <summary>
    /// 登入url (/Api/Login)
    /// </summary>
    [JsonIgnore] public string Url => "/Api/Login";

    /// <summary>
    /// 登陆账号
    /// </summary>
    public required string AccountName { get; init; }

    /// <summary>
    /// 登陆密码
    /// </summary>
    public required string Password { get; init; }
}
