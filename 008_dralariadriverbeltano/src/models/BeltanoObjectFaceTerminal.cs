/*
 * Describes a face terminal with a server address, port and firmware version. These are read
 * either from driver properties or from stored unit settings, and ToSettings writes them back
 * under the same keys the unit constructor reads.
 */
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.module.extensions;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.beltano.models;

public record BeltanoObjectFaceTerminal : BeltanoObjectBase
{
    public int Port { get; private set; }
    public string IpServer { get; private set; }
    public string FirmwareVersion { get; private set; }

    public override string InternalType => "AX_BELTANO_FACETERMINAL";


    public BeltanoObjectFaceTerminal(LDriverFullInfo driverInfo)
        : base(driverInfo.Id, driverInfo.Name)
    {
        IpServer        = driverInfo.GetPropertyByName("BeltaNoFaceServerAddress");
        FirmwareVersion = driverInfo.GetPropertyByName("FirmwareVersion");

        // A missing or non-numeric port property leaves Port at -1, the same value the unit
        // constructor uses as its default.
        if(int.TryParse(driverInfo.GetPropertyByName("BeltaNoFacePort"), out var port))
        {
            Port = port;
        }
        else
        {
            Port = -1;
        }
    }

    public BeltanoObjectFaceTerminal(IUnit unit)
        : base(unit)
    {
        // If a setting is absent, the text fields fall back to "Unknown" and the port to -1.
        IpServer        = unit.Settings.Get("param_server_address", "Unknown");
        Port            = unit.Settings.Get("param_port",           -1);
        FirmwareVersion = unit.Settings.Get("param_version",        "Unknown");
    }

    public override Dictionary<string, object> ToSettings()
    {
        var baseSettings = base.ToSettings();
        // These keys must match the ones read in the unit constructor, or a stored terminal would
        // reload with default values.
        baseSettings["param_port"] = Port;
        baseSettings["param_version"] = FirmwareVersion;
        baseSettings["param_server_address"] = IpServer;
        return baseSettings;
    }

    protected override string getDefaultName(IStringLocalizer localizer)
    {
        return localizer["object_faceterminal"];
    }
}
