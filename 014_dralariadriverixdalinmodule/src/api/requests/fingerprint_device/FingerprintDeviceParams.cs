namespace dralaria.driver.ixdalin.module.api.requests.fingerprint_device;

/// <summary>
/// 指纹设备参数
/// </summary>
public record FingerprintDeviceParams
{
    /// <summary>
    /// 刷卡模式
    /// </summary>
    public int SwipeMode { get; set; }
}
