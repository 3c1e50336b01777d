namespace dralaria.driver.ixdalin.module.api.responses.login
{
    /// <summary>
    /// 注销响应
    /// </summary>
    public record LogoutResponse : BaseResponse
    {
    }
}
