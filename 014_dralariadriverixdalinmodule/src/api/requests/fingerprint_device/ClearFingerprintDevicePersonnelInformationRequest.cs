using dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

namespace dralaria.driver.ixdalin.module.api.requests.fingerprint_device;

/// <summary>
/// 清除指纹设备人员信息的请求 (/Api/FPDevice/ClearPersonnelForDevice)
/// </summary>
public record ClearFingerprintDevicePersonnelInformationRequest : ClearFRDevicePersonnelInformationRequest
{
    /// <summary>
    /// 清除指纹设备人员信息的请求 (/Api/FPDevice/ClearPersonnelForDevice)
    /// </summary>
    public override string Url => "/Api/FPDevice/ClearPersonnelForDevice";

    /// <summary>
    /// 清除指纹设备人员信息的请求
    /// </summary>
    public ClearFingerprintDevicePersonnelInformationRequest(string token, int deviceId) : base(token, deviceId)
    {
    }
}
