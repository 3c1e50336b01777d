using System.Text.Json.Serialization;
namespace dralaria.driver.ixdalin.module.api.requests.login;

/// <summary>
/// 心跳检测请求 (/Api/Heartbeat)
/// </summary>
public record HeartbeatRequest : BaseRequest
{
    /// <inheritdoc />
    [JsonIgnore] public override string Url => "/Api/Heartbeat";

    /// <summary>
    /// 心跳检测请求 (/Api/Heartbeat)
    /// </summary>
    public HeartbeatRequest(string token) : base(token)
    {
    }
}
