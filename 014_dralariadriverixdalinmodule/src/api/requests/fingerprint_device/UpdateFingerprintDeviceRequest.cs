namespace dralaria.driver.ixdalin.module.api.requests.fingerprint_device;

/// <summary>
/// 更新指纹设备请求 (/Api/FPDevice/UpdateDeviceInfo)
/// </summary>
public record UpdateFingerprintDeviceRequest : AddFingerprintDeviceRequest
{
    /// <summary>
    /// 更新设备请求 (/Api/FPDevice/UpdateDeviceInfo)
    /// </summary>
    public override string Url => "/Api/FPDevice/UpdateDeviceInfo";

    /// <summary>
    /// 更新设备请求
    /// </summary>
    public UpdateFingerprintDeviceRequest(string token, int deviceId) : base(token)
    {
        // Adds the id of the device being updated to the name, serial number and parameters
        // inherited from the add request.
        DeviceID = deviceId;
    }

    /// <summary>
    /// 设备Id
    /// </summary>
    public int DeviceID { get; set; }
}
