using dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

namespace dralaria.driver.ixdalin.module.api.requests.fingerprint_device;

/// <summary>
/// 重新下载指纹设备人员信息的请求 (/Api/FPDevice/RedownloadPersonnelFormDevice)
/// </summary>
public record RedownloadFingerprintDevicePersonnelInformationRequest : RedownloadFRDevicePersonnelInformationRequest
{
    /// <summary>
    /// 重新下载指纹设备人员信息的请求 (/Api/FPDevice/RedownloadPersonnelFormDevice)
    /// </summary>
    public override string Url => "/Api/FPDevice/RedownloadPersonnelFormDevice";

    /// <summary>
    /// 重新下载指纹设备人员信息的请求
    /// </summary>
    public RedownloadFingerprintDevicePersonnelInformationRequest(string token, int deviceId) : base(token, deviceId)
    {
    }
}
