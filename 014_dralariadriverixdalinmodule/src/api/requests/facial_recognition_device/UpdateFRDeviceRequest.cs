/*
 * Update request that reuses every setting from AddFRDeviceRequest and adds the DeviceID of the
 * existing device. It also overrides Url so the update endpoint is used.
 */
using dralaria.boilerplate.common;

namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

public record UpdateFRDeviceRequest : AddFRDeviceRequest
{
    public UpdateFRDeviceRequest(
        string token
    ) : base(token)
    {
    }

    public int DeviceID { get => deviceId; set => deviceId = value; }

    private int deviceId;

    public override string Url => "/Api/Device/UpdateDeviceInfo";
}
