namespace dralaria.driver.ixdalin.module.api.responses.fingerprint_device
{
    /// <summary>
    /// 删除指纹设备响应
    /// </summary>
    public record DeleteFingerprintDeviceResponse : AddFingerprintDeviceResponse
    {
    }
}
