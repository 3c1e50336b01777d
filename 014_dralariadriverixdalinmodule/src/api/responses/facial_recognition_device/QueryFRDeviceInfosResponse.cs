/*
 * Response shapes for face terminal calls: the device list, which defaults to an empty array, a
 * new device id, and a bare result for a clear.
 */
namespace dralaria.driver.ixdalin.module.api.responses.facial_recognition_device;

public record QueryFRDeviceInfosResponse : BaseResponse
{
    public FRDeviceInfo[] DeviceInfos { get; set; } = [];
}

public record AddFRDeviceResponse : BaseResponse
{
    public int DeviceID { get; set; }
}

public record ClearFRDevicePersonnelInformationResponse : BaseResponse;
