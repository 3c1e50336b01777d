/*
 * Request for deleting a device record. Only the token is set at construction, so DeviceID stays 0
 * until the caller assigns it.
 */
namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

public record DeleteFRDeviceRequest : BaseRequest
{
    public DeleteFRDeviceRequest(
        string token
    ) : base(token)
    {
    }

    public int DeviceID { get => deviceId; set => deviceId = value; }

    private int deviceId;

    public override string Url => "/Api/Device/DeleteDeviceInfo";
}
