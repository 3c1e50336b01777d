/*
 * Describes one facial-recognition device: its online state, network address, identifiers, name,
 * serial, location and description, plus nested parameter groups whose types come from the request
 * namespace. Because the same parameter types are used for requests, a read device's settings can
 * be passed back without conversion.
 */
using dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

namespace dralaria.driver.ixdalin.module.api.responses.facial_recognition_device;

public record FRDeviceInfo
{
    public int OnLineState { get; set; }
    public string IPAddress { get; set; }
    public int ID { get; set; }
    public int DeviceID { get; set; }
    public string DeviceName { get; set; }
    public string DeviceSN { get; set; }
    public string Location { get; set; }
    public string Description { get; set; }
    public FRDeviceParams DeviceParams { get; set; }
    public StrangerParams StrangerParams { get; set; }
    public DeviceAdminParams DeviceAdminParams { get; set; }
    public DeviceEventParams DeviceEventParams { get; set; }
    public DeviceDisplayParams DeviceDisplayParams { get; set; }
    public TemperatureParams TemperatureParams { get; set; }
    public DeviceReaderParams DeviceReaderParams { get; set; }

    /// <summary>
    /// Fills three strings with empty values and creates every nested parameter object, so callers
    /// can set nested fields without null checks. Location and Description are not set here and
    /// stay null until assigned.
    /// </summary>
    public FRDeviceInfo()
    {
        IPAddress = string.Empty;
        DeviceName = string.Empty;
        DeviceSN = string.Empty;
        DeviceParams = new FRDeviceParams();
        StrangerParams = new StrangerParams();
        DeviceAdminParams = new DeviceAdminParams();
        DeviceEventParams = new DeviceEventParams();
        DeviceDisplayParams = new DeviceDisplayParams();
        TemperatureParams = new TemperatureParams();
        DeviceReaderParams = new DeviceReaderParams();
    }
}
