/*
 * Request for downloading personnel again onto one device. The constructor copies its device ID
 * through the property into the field, and the public setter still lets it be changed later.
 */
namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

public record RedownloadFRDevicePersonnelInformationRequest : BaseRequest
{
    private int deviceId;

    public RedownloadFRDevicePersonnelInformationRequest(
        string token,
        int deviceId
    ) : base(token)
    {
        DeviceID = deviceId;
    }

    public int DeviceID { get => deviceId; set => deviceId = value; }

    public override string Url => "/Api/Device/RedownloadPersonnelFormDevice";
}
