using dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

namespace dralaria.driver.ixdalin.module.api.requests.fingerprint_device;

/// <summary>
/// 请求检查指纹设备列表的请求 (/Api/FPDevice/QueryDeviceInfos)
/// </summary>
public record QueryFingerprintDeviceInfosRequest : QueryFRDeviceInfosRequest
{
    /// <inheritdoc />
    public override string Url => "/Api/FPDevice/QueryDeviceInfos";

    /// <summary>
    /// 请求检查指纹设备列表
    /// </summary>
    public QueryFingerprintDeviceInfosRequest(string token) : base(token)
    {
    }
}
