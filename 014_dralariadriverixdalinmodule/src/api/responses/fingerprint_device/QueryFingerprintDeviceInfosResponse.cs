namespace dralaria.driver.ixdalin.module.api.responses.fingerprint_device
{
    /// <summary>
    /// 查询指纹设备信息 响应
    /// </summary>
    public record QueryFingerprintDeviceInfosResponse : BaseResponse
    {
        /// <summary>
        /// 设备信息列表
        /// </summary>
        public FingerprintDeviceInfo[] DeviceInfos { get; set; }
    }
}
