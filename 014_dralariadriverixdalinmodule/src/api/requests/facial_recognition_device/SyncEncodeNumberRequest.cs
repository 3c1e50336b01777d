/*
 * Request for syncing encode numbers on one device. The constructor takes only the token, so
 * DeviceID is 0 until it is assigned.
 */
namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

public record SyncEncodeNumberRequest : BaseRequest
{
    private int deviceId;

    public SyncEncodeNumberRequest(
        string token
    ) : base(token)
    {
    }

    public int DeviceID { get => deviceId; set => deviceId = value; }

    public override string Url => "/Api/Device/SyncEncodeNumber";
}
