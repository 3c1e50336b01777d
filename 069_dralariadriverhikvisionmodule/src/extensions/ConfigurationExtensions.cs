/*
 * Builds a tree of InternalUnit nodes from a Branch. The panel is the root, and its children are
 * keypads, remotes, output modules, extension modules and enabled subsystems. Zones, sirens and
 * outputs are placed under the subsystems they belong to. The panel's DevIndex is read once and
 * passed down, so subsystems, zones and outputs carry the same param_device_index as the panel.
 * Each node gets a display name, a type string and a settings dictionary whose param_address comes
 * from a different member for each kind. Leaf nodes get an empty children array.
 */
using dralaria.driver.hikvision.module.models;

namespace dralaria.driver.hikvision.module.extensions;

internal static class ConfigurationExtensions
{
    /// <summary>
    /// Entry point for the private overloads below, which are only reached through here. Child
    /// order is fixed: keypads, remotes, output modules, extension modules, then subsystems.
    /// </summary>
    internal static InternalUnit ToInternalUnit(this Branch branch)
    {
        var deviceIndex = branch.Panel.Device.DevIndex;
        var params_ = new Dictionary<string, object>()
        {
            {"param_address", branch.Panel.Device.AccountID},
            {"param_device_index", deviceIndex}
        };
        var keypads = branch.ExtensionDevices.KeypadList.Select(x => toInternalUnit(x.Keypad));
        var remotes = branch.ExtensionDevices.RemoteList.Select(x => toInternalUnit(x.Remote));
        var outputMods = branch.ExtensionDevices.OutputModList.Select(x => toInternalUnit(x.OutputMod));
        var extensions = branch.ExtensionDevices.ExtensionList.Select(x => toInternalUnit(x.ExtensionModule));
        // Subsystems whose Enabled flag is false are dropped. So is every zone, siren and output
        // that would have been grouped under them, because those are only attached through a
        // subsystem.
        var subsystems = branch.SubSystems
            .Where(x => x.SubSys.Enabled)
            .Select(x => toInternalUnit(x.SubSys, branch, deviceIndex));
        // ToList makes the lazy Select chains run now and only once, so the returned unit holds
        // built nodes rather than a query that re-runs on each read.
        var children = keypads
            .Concat(remotes)
            .Concat(outputMods)
            .Concat(extensions)
            .Concat(subsystems)
            .ToList()
            .AsReadOnly();
        return new InternalUnit(branch.Panel.Device.DevName,
            "AX_HIKVISION_PANEL",
            params_, children
        );
    }

    /// <summary>
    /// Gathers a branch's zones, sirens and outputs under one subsystem by matching against its Id.
    /// </summary>
    private static InternalUnit toInternalUnit(SubSys subSys, Branch branch, string deviceIndex)
    {
        var params_ = new Dictionary<string, object>()
        {
            {"param_address", subSys.Id},
            {"param_device_index", deviceIndex}
        };
        var zones = branch.Zones.Where(x => x.Zone.SubSystemNo == subSys.Id)
            .Select(x => toInternalUnit(x.Zone, deviceIndex));
        // An output or siren whose SubSystemList holds several ids is built once for each matching
        // subsystem, so the same device can appear in more than one subtree. One with no matching
        // id appears nowhere.
        var outputs = branch.ExtensionDevices.OutputList.Where(x => x.Output.SubSystemList.Contains(subSys.Id))
            .Select(x => toInternalUnit(x.Output, deviceIndex));
        var sirens = branch.ExtensionDevices.SirenList.Where(x => x.Siren.SubSystemList.Contains(subSys.Id))
            .Select(x => toInternalUnit(x.Siren));
        // Children are ordered zones, sirens, outputs, which is not the order of the queries
        // above.
        var children = zones.Concat(sirens).Concat(outputs).ToList().AsReadOnly();

        return new InternalUnit(subSys.Name,
            "AX_HIKVISION_SUBSYSTEM",
            params_, children
        );
    }

    /// <summary>
    /// Zones and outputs keep param_id next to the address, and GetId in SettingsExtensions reads
    /// it back.
    /// </summary>
    private static InternalUnit toInternalUnit(Zone zone, string deviceIndex)
    {
        var settings = new Dictionary<string, object>()
        {
            {"param_address", zone.DeviceNo},
            {"param_device_index", deviceIndex},
            {"param_id", zone.Id}
        };
        return new InternalUnit(zone.Name,
            "AX_HIKVISION_ZONE",
            settings,
            Array.Empty<InternalUnit>()
        );
    }

    private static InternalUnit toInternalUnit(Output output, string deviceIndex)
    {
        var settings = new Dictionary<string, object>()
        {
            {"param_address", output.DeviceNo},
            {"param_device_index", deviceIndex},
            {"param_id", output.Id}
        };
        return new InternalUnit(output.Name, "AX_HIKVISION_OUTPUT", settings, Array.Empty<InternalUnit>());
    }

    /// <summary>
    /// Directly attached devices (sirens, output modules, extension modules, keypads, remotes)
    /// share the AX_HIKVISION_DEVICE type and carry only param_address, with no device index or id.
    /// The member used as the address differs by kind: DeviceNo for sirens, Id for output modules
    /// and remotes, Address for keypads and extension modules.
    /// </summary>
    private static InternalUnit toInternalUnit(Siren siren)
    {
        var settings = new Dictionary<string, object>()
        {
            {"param_address", siren.DeviceNo},
        };
        return new InternalUnit(siren.Name, "AX_HIKVISION_DEVICE", settings, Array.Empty<InternalUnit>());
    }

    private static InternalUnit toInternalUnit(OutputMod outputMod)
    {
        var settings = new Dictionary<string, object>()
        {
            {"param_address", outputMod.Id},
        };
        // An output module is named by its Model, not by a Name.
        return new InternalUnit(outputMod.Model, "AX_HIKVISION_DEVICE", settings, Array.Empty<InternalUnit>());
    }

    private static InternalUnit toInternalUnit(ExtensionModule extensionModule)
    {
        var settings = new Dictionary<string, object>()
        {
            {"param_address", extensionModule.Address},
        };
        return new InternalUnit(extensionModule.Name, "AX_HIKVISION_DEVICE", settings, Array.Empty<InternalUnit>());
    }

    private static InternalUnit toInternalUnit(Keypad keypad)
    {
        var settings = new Dictionary<string, object>()
        {
            {"param_address", keypad.Address},
        };
        return new InternalUnit(keypad.Name, "AX_HIKVISION_DEVICE", settings, Array.Empty<InternalUnit>());
    }

    private static InternalUnit toInternalUnit(Remote remote)
    {
        var settings = new Dictionary<string, object>()
        {
            {"param_address", remote.Id},
        };
        return new InternalUnit(remote.Name, "AX_HIKVISION_DEVICE", settings, Array.Empty<InternalUnit>());
    }
}
