namespace dralaria.driver.ixdalin.module.api.responses.login
{
    /// <summary>
    /// 心跳响应
    /// </summary>
    public record HeartbeatResponse : BaseResponse
    {
    }
}
