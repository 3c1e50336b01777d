namespace dralaria.driver.ixdalin.module.api.requests.fingerprint_device;

/// <summary>
/// 添加指纹设备请求 (/Api/FPDevice/AddDeviceInfo)
/// </summary>
public record AddFingerprintDeviceRequest : BaseRequest
{
    /// <inheritdoc />
    public override string Url => "/Api/FPDevice/AddDeviceInfo";

    /// <summary>
    /// 添加设备请求
    /// </summary>
    public AddFingerprintDeviceRequest(string token) : base(token)
    {
    }

    /// <summary>
    /// 设备名称
    /// </summary>
    public string DeviceName { get; set; } = string.Empty;

    /// <summary>
    /// 设备序列号
    /// </summary>
    public string DeviceSN { get; set; } = string.Empty;

    /// <summary>
    /// 设备位置
    /// </summary>
    public string? Location { get; set; }

    /// <summary>
    /// 设备描述
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// 设备参数
    /// </summary>
    public FingerprintDeviceParams DeviceParams { get; set; } = new();
}
