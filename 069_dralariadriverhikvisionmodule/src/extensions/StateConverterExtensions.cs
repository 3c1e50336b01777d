/*
 * Turns a parsed device snapshot into a flat sequence of InternalState records, one per keypad,
 * remote, output module, extension module, siren, output, zone and enabled subsystem. Each
 * converter maps the device's status string through getState and then appends flag states from its
 * boolean and charge fields. The type key passed to getState is also the record's type. The id
 * becomes a string so that SetStates can match the record to a node by address and internal type.
 * Nothing is converted until the returned sequence is enumerated.
 */
using System.Runtime.InteropServices;

using dralaria.driver.hikvision.module.models;

namespace dralaria.driver.hikvision.module.extensions;

internal static class StateConverterExtensions
{
    /// <summary>
    /// Records come out in the order of the concatenation below: device kinds first, then zones,
    /// then subsystems. Each lambda unwraps the inner device from its list entry before converting
    /// it.
    /// </summary>
    internal static IEnumerable<InternalState> ToInternalStates(this Devices devices)
    {
        var keypads = devices.ExtensionDevices.KeypadList.Select(x => toInternalStates(x.Keypad));
        var remotes = devices.ExtensionDevices.RemoteList.Select(x => toInternalStates(x.Remote));
        var outputMods = devices.ExtensionDevices.OutputModList.Select(x => toInternalStates(x.OutputMod));
        var extensions = devices.ExtensionDevices.ExtensionList.Select(x => toInternalStates(x.ExtensionModule));
        var siren = devices.ExtensionDevices.SirenList.Select(x => toInternalStates(x.Siren));
        var outputs = devices.ExtensionDevices.OutputList.Select(x => toInternalStates(x.Output));
        var zones = devices.Zones.Select(x => toInternalStates(x.Zone));
        // Subsystems whose Enabled flag is false produce no record, unlike every other kind.
        var systems = devices.SubSystems.Where(x => x.SubSys.Enabled).Select(x => toInternalStates(x.SubSys));

        return keypads
        .Concat(remotes)
        .Concat(outputMods)
        .Concat(extensions)
        .Concat(siren)
        .Concat(outputs)
        .Concat(zones)
        .Concat(systems);
    }

    /// <summary>
    /// Arming status gives ARMED or DISARMED, or nothing for other values, and ALARM is appended
    /// when the alarm flag is set. For example, Arming "away" with Alarm true yields [ARMED,
    /// ALARM].
    /// </summary>
    private static InternalState toInternalStates(SubSys subSys)
    {
        var id = subSys.Id;

        var states = getState("AX_HIKVISION_SUBSYSTEM", subSys.Arming);

        if (subSys.Alarm)
        {
            states.Add("ALARM");
        }

        return new InternalState("AX_HIKVISION_SUBSYSTEM", id.ToString(), states);
    }

    /// <summary>
    /// Zones get the mapped status, then ARMED or DISARMED from the Armed flag, then optional
    /// ALARM, BYPASSED and TAMPER_EVIDENT in that order. For example, status "online" with Armed
    /// false and Bypassed true yields [ONLINE, DISARMED, BYPASSED].
    /// </summary>
    private static InternalState toInternalStates(Zone zone)
    {
        var id = zone.DeviceNo;

        var states = getState("AX_HIKVISION_ZONE", zone.Status);

        if (zone.Armed)
        {
            states.Add("ARMED");
        }
        else
        {
            states.Add("DISARMED");
        }

        if (zone.Alarm)
        {
            states.Add("ALARM");
        }

        if (zone.Bypassed)
        {
            states.Add("BYPASSED");
        }

        if (zone.TamperEvident)
        {
            states.Add("TAMPER_EVIDENT");
        }

        return new InternalState("AX_HIKVISION_ZONE", id.ToString(), states);
    }

    /// <summary>
    /// Outputs carry only the mapped status, where "on" and "off" become OPEN and CLOSED.
    /// </summary>
    private static InternalState toInternalStates(Output output)
    {
        var id = output.DeviceNo;

        var states = getState("AX_HIKVISION_OUTPUT", output.Status);

        return new InternalState("AX_HIKVISION_OUTPUT", id.ToString(), states);
    }

    /// <summary>
    /// Sirens use the DEVICE type, so "on" and "off" map to ENABLED and DISABLED. LOW_POWER is
    /// added only when Charge equals "lowPower" exactly, because string equality is case-sensitive.
    /// </summary>
    private static InternalState toInternalStates(Siren siren)
    {
        var id = siren.DeviceNo;

        var states = getState("AX_HIKVISION_DEVICE", siren.Status);

        if (siren.TamperEvident)
        {
            states.Add("TAMPER_EVIDENT");
        }

        if (siren.Charge == "lowPower")
        {
            states.Add("LOW_POWER");
        }

        return new InternalState("AX_HIKVISION_DEVICE", id.ToString(), states);
    }

    private static InternalState toInternalStates(OutputMod outputMod)
    {
        var id = outputMod.Id;

        var states = getState("AX_HIKVISION_DEVICE", outputMod.Status);

        if (outputMod.TamperEvident)
        {
            states.Add("TAMPER_EVIDENT");
        }

        if (outputMod.Charge == "lowPower")
        {
            states.Add("LOW_POWER");
        }

        return new InternalState("AX_HIKVISION_DEVICE", id.ToString(), states);
    }

    /// <summary>
    /// Extension modules are keyed by Address, not by an id or device number.
    /// </summary>
    private static InternalState toInternalStates(ExtensionModule extensionModule)
    {
        var id = extensionModule.Address;

        var states = getState("AX_HIKVISION_DEVICE", extensionModule.Status);

        if (extensionModule.TamperEvident)
        {
            states.Add("TAMPER_EVIDENT");
        }

        if (extensionModule.Charge == "lowPower")
        {
            states.Add("LOW_POWER");
        }

        return new InternalState("AX_HIKVISION_DEVICE", id.ToString(), states);
    }

    private static InternalState toInternalStates(Keypad keypad)
    {
        var id = keypad.Address;

        var states = getState("AX_HIKVISION_DEVICE", keypad.Status);

        if (keypad.TamperEvident)
        {
            states.Add("TAMPER_EVIDENT");
        }

        if (keypad.Charge == "lowPower")
        {
            states.Add("LOW_POWER");
        }

        return new InternalState("AX_HIKVISION_DEVICE", id.ToString(), states);
    }

    /// <summary>
    /// Remotes have no tamper check, only the charge flag.
    /// </summary>
    private static InternalState toInternalStates(Remote remote)
    {
        var id = remote.Id;

        var states = getState("AX_HIKVISION_DEVICE", remote.Status);

        if (remote.Charge == "lowPower")
        {
            states.Add("LOW_POWER");
        }

        return new InternalState("AX_HIKVISION_DEVICE", id.ToString(), states);
    }

    /// <summary>
    /// Each known status returns a fresh one-element list so that callers can append to it. "on"
    /// and "off" are mapped only for the DEVICE and OUTPUT types, so a zone or subsystem reporting
    /// them, or any unknown status, gives an empty list. For example, ("AX_HIKVISION_OUTPUT",
    /// "off") gives [CLOSED], while ("AX_HIKVISION_ZONE", "off") gives [].
    /// </summary>
    private static List<string> getState(string type, string status)
    {
        return status switch
        {
            "online" => [.. new List<string> { "ONLINE" }],
            "offline" => [.. new List<string> { "OFFLINE" }],
            "trigger" => [.. new List<string> { "TRIGGER" }],
            "breakDown" => [.. new List<string> { "BREAK_DOWN" }],
            "heartbeatAbnormal" => [.. new List<string> { "ABNORMAL_HEARTBEAT" }],
            "on" when type == "AX_HIKVISION_DEVICE" => [.. new List<string> { "ENABLED" }],
            "on" when type == "AX_HIKVISION_OUTPUT" => [.. new List<string> { "OPEN" }],
            "off" when type == "AX_HIKVISION_DEVICE" => [.. new List<string> { "DISABLED" }],
            "off" when type == "AX_HIKVISION_OUTPUT" => [.. new List<string> { "CLOSED" }],
            "stay" or "away" or "arming" => [.. new List<string> { "ARMED" }],
            "disarm" => [.. new List<string> { "DISARMED" }],
            _ => []
        };
    }

}
