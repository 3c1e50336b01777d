/*
 * Builds the request that clears the personnel stored on one facial recognition device, sending
 * its device ID with the token that BaseRequest keeps.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

public record ClearFRDevicePersonnelInformationRequest : BaseRequest
{
    private int deviceId;
    public ClearFRDevicePersonnelInformationRequest(
        string token,
        int deviceId
    ) : base(token)
    {
        DeviceID = deviceId;
    }
    public int DeviceID { get => deviceId; set => deviceId = value; }
    /// <summary>
    /// With System.Text.Json, the endpoint path is left out of the serialized body.
    /// </summary>
    [JsonIgnore]
    public override string Url => "/Api/Device/ClearPersonnelForDevice";
}
