/*
 * Turns a parsed Punktir device configuration into a tree of generic InternalDevice nodes inside
 * an InternalConfiguration. Conversion runs top-down. Each security segment becomes a node with
 * two children: a controller line and a sensor line. The controller line holds controllers, SCP
 * modules, IO modules and relay modules. Units that implement IInputOutputUnit get their inputs
 * and then their outputs as children. Node types come from ToInternalType on the numeric item
 * type, or from a constant for line nodes; display names come from the localizer keyed by the
 * lowercased type; settings come from CreateInternalSettings.
 */
using dralaria.module.models;
using Microsoft.Extensions.Localization;
using System.Net;

namespace dralaria.driver.punktir_a.module.models.extensions;

public static class Converters
{
    /// <summary>
    /// Converts a PunktirConfiguration object to an InternalConfiguration object.
    /// </summary>
    /// <param name="punktirConfiguration">The PunktirConfiguration object to convert.</param>
    /// <param name="localizer">The string localizer to use for. (Kind of useless here...)</param>
    /// <returns>An InternalConfiguration object representing the converted configuration.</returns>
    public static InternalConfiguration ToInternalConfiguration(this PunktirConfiguration punktirConfiguration, IStringLocalizer localizer)
    {
        // This function converts a PunktirConfiguration object to an InternalConfiguration object.
        // InternalConfiguration is the expected format for saving the configuration.
        return new InternalConfiguration(
            configGuid: punktirConfiguration.ConfigGuid,
            version: punktirConfiguration.Version,
            devices: punktirConfiguration.SecuritySegments?
                .Select(segment => segment.ToInternalSecuritySegment(localizer))
                .ToList() ?? []
        );
    }

    /// <summary>
    /// Converts a SecuritySegment object to an InternalDevice object.
    /// </summary>
    /// <param name="securitySegment">The SecuritySegment object to convert.</param>
    /// <param name="localizer">The IStringLocalizer object used for localization.</param>
    /// <returns>The converted InternalDevice object.</returns>
    public static InternalDevice ToInternalSecuritySegment(this SecuritySegment securitySegment, IStringLocalizer localizer)
    {
        // A segment's type comes from its numeric ItemType; 105 maps to
        // "AX_PUNKTIR_A_SECURITY_SEGMENT", so the localizer key is
        // "ax_punktir_a_security_segment".
        var type = securitySegment.ItemType.ToInternalType();
        var name = localizer[type.ToLower()];

        Dictionary<string, object> settings = securitySegment.CreateInternalSettings();

        // The child order is fixed: the controller line comes first and the sensor line second.
        List<InternalDevice> devices =
        [
            securitySegment.ToInternalControllerLine(localizer),
            securitySegment.Sensors.ToInternalSensorLine(localizer)
        ];

        return new InternalDevice
        (
            type: type,
            name: name,
            settings: settings,
            devices: devices
        );
    }

    /// <summary>
    /// Converts a SecuritySegment object to an InternalDevice object representing a controller line.
    /// </summary>
    /// <param name="devices">The SecuritySegment object containing the controller line.</param>
    /// <param name="localizer">The IStringLocalizer object used for localization.</param>
    /// <returns>An InternalDevice object representing the controller line.</returns>
    public static InternalDevice ToInternalControllerLine(this SecuritySegment devices, IStringLocalizer localizer)
    {
        // Line nodes have no numeric item type, so their type is a constant; lowercased, it gives
        // the localizer key "ax_punktir_a_controller_line".
        var type = "AX_PUNKTIR_A_CONTROLLER_LINE";

        var name = localizer[type.ToLower()];

        // The line's settings are built from the Controllers collection object itself, which must
        // derive from CommonData, not from the segment.
        Dictionary<string, object> settings = devices.Controllers.CreateInternalSettings();

        // A null Devices list on any of the four collections becomes an empty list, so a segment
        // lacking one module kind still produces a controller line.
        List<InternalDevice> controllers = devices.Controllers.Devices?
            .Select(controller => controller.ToInternalDevice(localizer))
            .ToList() ?? [];

        List<InternalDevice> scpModules = devices.SCPModules.Devices?
            .Select(scp => scp.ToInternalDevice(localizer))
            .ToList() ?? [];

        List<InternalDevice> ioModules = devices.IOModules.Devices?
            .Select(io => io.ToInternalDevice(localizer))
            .ToList() ?? [];

        List<InternalDevice> relayModules = devices.RelayModules.Devices?
            .Select(rm => rm.ToInternalDevice(localizer))
            .ToList() ?? [];

        // The four lists are flattened into one child list in this order: controllers, SCP
        // modules, IO modules, relay modules. The kind of each child is kept only in its type and
        // settings, not in separate grouping nodes.
        List<InternalDevice> all = [.. controllers, .. scpModules, .. ioModules, .. relayModules];

        return new InternalDevice
        (
            type: type,
            name: name,
            settings: settings,
            devices: all
        );
    }

    /// <summary>
    /// Converts a Sensors object to an InternalDevice object representing a sensor line.
    /// </summary>
    /// <param name="devices">The Sensors object to convert.</param>
    /// <param name="localizer">The IStringLocalizer object used for localization.</param>
    /// <returns>An InternalDevice object representing the sensor line.</returns>
    static InternalDevice ToInternalSensorLine(this Sensors devices, IStringLocalizer localizer)
    {
        var type = "AX_PUNKTIR_A_SENSOR_LINE";

        var name = localizer[type.ToLower()];

        Dictionary<string, object> settings = devices.CreateInternalSettings();

        List<InternalDevice>? sensors = devices.Devices?
            .Select(sensor => sensor.ToInternalDevice(localizer))
            .ToList();

        return new InternalDevice
        (
            type: type,
            name: name,
            settings: settings,
            devices: sensors
        );
    }

    public static InternalDevice ToInternalDevice<T>(this T device, IStringLocalizer localizer) where T : CommonData
    {
        // Different item types can share a result; for example, 3 and 4 both yield
        // "AX_PUNKTIR_A_SENSOR".
        var type = device.ItemType.ToInternalType();

        // Sensors get their address appended so sibling sensors can be told apart; if the
        // localized text is N and Addr is 5, the name is "N 5". Every other device uses the
        // localized text alone.
        string name = device is Sensor
            ? $"{localizer[type.ToLower()]} {device.Addr}"
            : localizer[type.ToLower()];

        Dictionary<string, object> settings = device.CreateInternalSettings();

        // Devices that do not implement IInputOutputUnit become leaves with an empty child list.
        if (device is not IInputOutputUnit ioUnit)
        {
            return new InternalDevice
            (
                type: type,
                name: name,
                settings: settings,
                devices: []
            );
        }

        List<InternalDevice> inputDevices = ioUnit.Inputs?
            .Select(input => input.ToInternalInput(localizer))
            .ToList() ?? [];

        List<InternalDevice> outputDevices = ioUnit.Outputs?
            .Select(output => output.ToInternalOutput(localizer))
            .ToList() ?? [];

        // Inputs are placed before outputs in the child list.
        List<InternalDevice> devices = [.. inputDevices, .. outputDevices];

        return new InternalDevice
        (
            type: type,
            name: name,
            settings: settings,
            devices: devices
        );
    }

    public static InternalDevice ToInternalInput(this Input input, IStringLocalizer localizer)
    {
        var type = input.ItemType.ToInternalType();
        // Like sensors, inputs append their address to the localized name; outputs do not.
        var name = $"{localizer[type.ToLower()]} {input.Addr}";

        Dictionary<string, object> settings = input.CreateInternalSettings();

        return new InternalDevice
        (
            type: type,
            name: name,
            settings: settings,
            devices: []
        );
    }

    static InternalDevice ToInternalOutput(this Output output, IStringLocalizer localizer)
    {
        var type = output.ItemType.ToInternalType();
        var name = localizer[type.ToLower()];

        Dictionary<string, object> settings = output.CreateInternalSettings();

        return new InternalDevice
        (
            type: type,
            name: name,
            settings: settings,
            devices: []
        );
    }

    static Dictionary<string, object> CreateInternalSettings<T>(this T module) where T : CommonData
    {
        // These three keys are set for every kind. A null Name is stored as an empty string, and
        // param_addr may be overwritten by the switch below.
        Dictionary<string, object> settings = new()
        {
            ["param_addr"] = module.Addr,
            ["param_name"] = module.Name ?? string.Empty,
            ["param_item_type"] = module.ItemType,
        };

        // The pattern switch takes the first matching case; types not listed keep only the three
        // base keys.
        switch (module)
        {
            case Controller controller:
                settings["param_ip_addr"] = controller.IPAddr ?? string.Empty;
                // For controllers, the numeric address is replaced by the IP as an integer. A null
                // IPAddr throws InvalidOperationException, which aborts the whole conversion, and
                // a malformed string makes IPAddress.Parse throw.
                settings["param_addr"] = controller.IPAddr?.ToLongIpAddress() ?? throw new InvalidOperationException();
                settings["param_string_item_type"] = "param_string_item_type_0";
                break;
            case IOModule io:
                // IO modules store their numeric Addr under both param_ip_addr and param_addr
                // instead of an IP string.
                settings["param_ip_addr"] = io.Addr;
                settings["param_addr"] = io.Addr;
                settings["param_string_item_type"] = "param_string_item_type_1";
                break;
            case SCPModule scp:
                settings["param_addr"] = scp.Addr;
                settings["param_string_item_type"] = "param_string_item_type_2";
                break;
            case RelayModule relay:
                settings["param_ip_addr"] = relay.IPAddr ?? string.Empty;
                // Relay modules follow the same rule as controllers: the integer IP replaces
                // param_addr, and a missing IP throws.
                settings["param_addr"] = relay.IPAddr?.ToLongIpAddress() ?? throw new InvalidOperationException();
                settings["param_string_item_type"] = "param_string_item_type_3";
                break;
            case Input input:
                // Only inputs carry a loop type in their settings.
                settings["param_loop_type"] = input.LoopType;
                break;
        }

        return settings;
    }

    public static string ToInternalType(this int itemType)
    {
        // 2, 7 and 16 all map to the controller type. 1028 and any unlisted value give an empty
        // string.
        return itemType switch
        {
            2 => "AX_PUNKTIR_A_CONTROLLER",
            3 => "AX_PUNKTIR_A_SENSOR",
            4 => "AX_PUNKTIR_A_SENSOR",
            5 => "AX_PUNKTIR_A_SCP_MODULE",
            7 => "AX_PUNKTIR_A_CONTROLLER",
            10 => "AX_PUNKTIR_A_OUTPUT",
            12 => "AX_PUNKTIR_A_INPUT",
            16 => "AX_PUNKTIR_A_CONTROLLER",
            105 => "AX_PUNKTIR_A_SECURITY_SEGMENT",
            1028 => "",
            _ => "" // Default case for unknown types
        };
    }

    static long ToLongIpAddress(this string ipAddress)
    {
        byte[] bytes = IPAddress.Parse(ipAddress).GetAddressBytes();
        if (BitConverter.IsLittleEndian)
            Array.Reverse(bytes);
        // The uint result widens to long, so the value is never negative and lies between 0 and
        // 4294967295.
        return BitConverter.ToUInt32(bytes, 0);
    }
}
