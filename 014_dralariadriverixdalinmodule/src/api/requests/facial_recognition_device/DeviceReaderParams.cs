/*
 * Mutable record for a device's reader settings: reader type, controller type and the OSDP baud
 * rate, address and granted or denied characters. No value is checked here.
 */
namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;

public record DeviceReaderParams
{
    /// <summary>
    /// The @ only escapes the identifier, so the backing field is named type, but the property that
    /// exposes it is ReaderType.
    /// </summary>
    public int ReaderType { get => @type; set => @type = value; }
    public int ControllerType { get => controllerType; set => controllerType = value; }
    public int OSDPBaurdrate { get => oSDPBaurdrate; set => oSDPBaurdrate = value; }
    public int OSDPAddress { get => oSDPAddress; set => oSDPAddress = value; }
    public string OSDPGrantedCharacters { get => oSDPGrantedCharacters; set => oSDPGrantedCharacters = value; }
    public string OSDPDeniedCharacters { get => oSDPDeniedCharacters; set => oSDPDeniedCharacters = value; }

    /// <summary>
    /// Both string settings are null until set, unlike the int fields, which default to 0.
    /// </summary>
    private string oSDPDeniedCharacters;
    private string oSDPGrantedCharacters;
    private int oSDPAddress;
    private int oSDPBaurdrate;
    private int controllerType;
    private int @type;
}
