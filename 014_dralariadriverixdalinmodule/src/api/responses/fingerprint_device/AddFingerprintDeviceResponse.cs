namespace dralaria.driver.ixdalin.module.api.responses.fingerprint_device
{
    /// <summary>
    /// 新增指纹设备响应
    /// </summary>
    public record AddFingerprintDeviceResponse : BaseResponse
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public int DeviceID { get; set; }
    }
}
