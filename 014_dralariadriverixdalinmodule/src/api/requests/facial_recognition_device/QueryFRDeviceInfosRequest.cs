/*
 * Request for querying device information. DeviceID and DeviceSN are both null until the caller
 * assigns arrays, and this record never combines or checks them.
 */
namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

public record QueryFRDeviceInfosRequest : BaseRequest
{
    public QueryFRDeviceInfosRequest(
        string token
    ) : base(token)
    {
    }

    public int[] DeviceID { get => deviceId; set => deviceId = value; }
    public string[] DeviceSN { get => deviceSN; set => deviceSN = value; }

    private string[] deviceSN;
    private int[] deviceId;

    public override string Url => "/Api/Device/QueryDeviceInfos";
}
