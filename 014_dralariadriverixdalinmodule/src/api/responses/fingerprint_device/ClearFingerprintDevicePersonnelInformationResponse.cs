using dralaria.driver.ixdalin.module.api.responses.facial_recognition_device;

namespace dralaria.driver.ixdalin.module.api.responses.fingerprint_device
{
    /// <summary>
    /// 清空指纹设备人员信息响应
    /// </summary>
    public record ClearFingerprintDevicePersonnelInformationResponse : ClearFRDevicePersonnelInformationResponse
    {
    }
}
