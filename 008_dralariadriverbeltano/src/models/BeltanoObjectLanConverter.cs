/*
 * Describes a LAN converter's network identity and firmware version. The driver-info constructor
 * parses and formats raw driver properties, while the unit constructor reads the already formatted
 * strings from settings. ToSettings writes those strings back under the same keys.
 */
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.module.extensions;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.beltano.models;

public record BeltanoObjectLanConverter : BeltanoObjectBase
{
    public string MAC { get; private set; }
    public string IP { get; private set; }
    public string NetMask { get; private set; }
    public string GatewayAddress { get; private set; }
    public string Version { get; private set; }

    public override string InternalType => "AX_BELTANO_LAN_CONVERTER";

    public BeltanoObjectLanConverter(LDriverFullInfo driverInfo)
        : base(driverInfo.Id, driverInfo.Name)
    {
        // The MAC property is expected as a decimal number; unparsable text gives "Unknown".
        if (long.TryParse(driverInfo.GetPropertyByName("MacAddress"), out var mac))
        {
            // Takes six bytes, from bit 40 down to bit 0, each as two uppercase hex digits, so
            // only the low 48 bits appear. For example, "256" becomes 00:00:00:00:01:00.
            MAC = string.Join(":", Enumerable.Range(0, 6)
                                             .Select(i => ((mac >> (40 - (i * 8))) & 0xFF).ToString("X2")));
        }
        else
        {
            MAC = "Unknown";
        }
        
        IP             = driverInfo.GetPropertyByName("IpAddress");
        NetMask        = driverInfo.GetPropertyByName("NetMask");
        GatewayAddress = driverInfo.GetPropertyByName("NetGateway");
        var firmwareMajorVersion = driverInfo.GetPropertyByName("FirmwareMajorVersion");
        var firmwareMinorVersion = driverInfo.GetPropertyByName("FirmwareMinorVersion");
        
        // Both parts are required. If either is blank the version is "Unknown"; otherwise, for
        // example, major "2" and minor "15" give "2.15".
        if(string.IsNullOrWhiteSpace(firmwareMajorVersion) || string.IsNullOrWhiteSpace(firmwareMinorVersion))
        {
            Version = "Unknown";
        }
        else
        {
            Version = firmwareMajorVersion + "." + firmwareMinorVersion;
        }
    }
    
    public BeltanoObjectLanConverter(IUnit unit)
        : base(unit)
    {
        // In this path a missing setting becomes an empty string, not "Unknown" as in the
        // driver-info path.
        MAC     = unit.Settings.Get("param_mac",            string.Empty);
        IP      = unit.Settings.Get("param_ip",             string.Empty);
        NetMask = unit.Settings.Get("param_subnet_mask",    string.Empty);
        GatewayAddress = unit.Settings.Get("param_gateway_address", string.Empty);
        Version = unit.Settings.Get("param_version", string.Empty);
    }

    protected override string getDefaultName(IStringLocalizer localizer)
    {
        return localizer["object_converter"];
    }

    public override Dictionary<string, object> ToSettings()
    {
        var baseSettings = base.ToSettings();
        baseSettings["param_mac"]             = MAC;
        baseSettings["param_ip"]              = IP;
        baseSettings["param_subnet_mask"]     = NetMask;
        baseSettings["param_gateway_address"] = GatewayAddress;
        baseSettings["param_version"]         = Version;
        return baseSettings;
    }
}
