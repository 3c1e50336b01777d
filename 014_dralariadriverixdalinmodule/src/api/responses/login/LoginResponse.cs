namespace dralaria.driver.ixdalin.module.api.responses.login
{
    /// <summary>
    /// 登录返回
    /// </summary>
    public record LoginResponse : BaseResponse
    {
        /// <summary>
        /// 用户令牌
        /// </summary>
        public string? Token { get; set; }

        /// <summary>
        /// MQTT端口
        /// </summary>
        public int MQTTPort { get; set; }

        /// <summary>
        /// 是否有权限编辑人员信息
        /// </summary>
        public bool CanEditPersonnel { get; set; }

        /// <summary>
        /// 是否有权限编辑设备信息
        /// </summary>
        public bool CanEditDevice { get; set; }

        /// <summary>
        /// 是否有权限编辑账户
        /// </summary>
        public bool CanEditAccount { get; set; }

        /// <summary>
        /// 是否有权限编辑卡格式
        /// </summary>
        public bool CanEditCardFormat { get; set; }
    }
}
