using System.Text.Json.Serialization;

namespace dralaria.driver.ixdalin.module.api.requests.fingerprint_device;

/// <summary>
/// 删除指纹设备请求 (/Api/FPDevice/DeleteDeviceInfo)
/// </summary>
public record DeleteFingerprintDeviceRequest : BaseRequest
{
    /// <inheritdoc />
    public override string Url => "/Api/FPDevice/DeleteDeviceInfo";

    /// <summary>
    /// 删除设备请求
    /// </summary>
    public DeleteFingerprintDeviceRequest(string token, int deviceId) : base(token)
    {
        // DeviceID is the only field this record adds to the token; its public setter allows
        // changing it later.
        DeviceID = deviceId;
    }

    /// <summary>
    /// 设备Id
    /// </summary>
    public int DeviceID { get; set; }
}
