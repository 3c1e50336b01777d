/*
 * Builds the PeridectConfig nodes that describe a device's units. Detectors come from the live
 * state's analog sensor list, while segments, detector groups, LIP inputs, outputs and inputs come
 * from the device configuration. Each builder numbers entries by their one-based position in the
 * source list and drops entries whose key fields are zero, 0xFF or empty. Each node is named from
 * the localized unit type plus an address hint. The line controller node can take the other nodes
 * as its children.
 */
using dralaria.driver.peridect_plus.module.api.models;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.peridect_plus.module.utils;

internal static class ModelExtension
{
    /// <summary>
    /// The analog sensor list is split between controllers: the first LcpDspCount[0] entries belong
    /// to the first, and the next LcpDspCount[1] to any other. With counts 3 and 2, the first gets
    /// indices 0-2 and the other 3-4; the returned index is the position in the whole list.
    /// </summary>
    internal static IEnumerable<(byte address, int index)> GetDspValues(this PeridectState state, LcpNumber lcpNumber)
    {
        var dspValues = state.SensorsAnalog.Select((x, i) => (x, i));
        if (lcpNumber != LcpNumber.First)
        {
            return dspValues
                .Skip(state.LcpDspCount[0])
                .Take(state.LcpDspCount[1]);
        }
        
        return dspValues.Take(state.LcpDspCount[0]);
    }
    
    /// <summary>
    /// The controller node has no name, and its address is stored as given.
    /// </summary>
    internal static PeridectConfig CreateLineController(int address, IEnumerable<PeridectConfig>? children = null)
    {
        return createNode("DRALARIA_PERIDECT_PLUS_LINE_CONTROLLER", new Dictionary<string, object> { { "address", address } }, children: children);
    }
    
    internal static IEnumerable<PeridectConfig> CreateDetectors(this PeridectState state, LcpNumber lcpNumber, IStringLocalizer localizer)
    {
        // Entries whose value is 0xFF are skipped, and the address is the overall index plus one,
        // so in the example above the second controller's first detector is D 4.
        return state.GetDspValues(lcpNumber)
            .Where(x => x.address != 0xFF)
            .Select(x => createNode("DRALARIA_PERIDECT_PLUS_DETECTOR", new Dictionary<string, object> { { "address", x.index + 1 } }, $"{localizer.GetUnitLocalization("DRALARIA_PERIDECT_PLUS_DETECTOR")} ({$"D {x.index + 1}"})"));
    }
    
    internal static IEnumerable<PeridectConfig> CreateSegments(this Config config, IStringLocalizer localizer)
    {
        // A circuit keeps its list position as its address, so skipping a slot whose two bounds
        // are not both non-zero leaves a gap in the numbering rather than shifting later circuits
        // down.
        return config
            .Sensors.Circuits.Circuit.Select((x, i) => (x, i)).
            Where(x => x.x.Addr1 != 0 && x.x.Addr2 != 0)
            .Select(x => createNode("DRALARIA_PERIDECT_PLUS_SEGMENT", new Dictionary<string, object> {
                    { "address", x.i + 1 },
                    { "detector_start_address", x.x.Addr1 },
                    { "detector_end_address", x.x.Addr2 },
                    { "description", x.x.Description },
                },
                $"{localizer.GetUnitLocalization("DRALARIA_PERIDECT_PLUS_SEGMENT")} ({$"D {x.x.Addr1} - D {x.x.Addr2}"})"));
    }
    
    internal static IEnumerable<PeridectConfig> CreateDetectorGroups(this Config config, IStringLocalizer localizer)
    {
        // The three aggregate lists are indexed separately and then merged. After ranges with a
        // zero bound are dropped, grouping by index keeps one range per index, preferring
        // prealarm, then alarm 1, then alarm 2. If slot 0 is empty in prealarm but set in alarm 1,
        // group 1 takes alarm 1's range.
        return config
            .Sensors.AgregatePrealarm.Agregate.Select((x, i) => (x, i))
            .Concat(config.Sensors.AgregateAlarm1.Agregate.Select((x, i) => (x, i)))
            .Concat(config.Sensors.AgregateAlarm2.Agregate.Select((x, i) => (x, i)))
            .Where(x => x.x.First != 0 && x.x.Last != 0)
            .GroupBy(x => x.i).Select(x => x.First())
            .Select(x => createNode("DRALARIA_PERIDECT_PLUS_DETECTOR_GROUP", new Dictionary<string, object> {
                    { "address", x.i + 1 },
                    { "detector_start_address", x.x.First },
                    { "detector_end_address", x.x.Last }
                },
                $"{localizer.GetUnitLocalization("DRALARIA_PERIDECT_PLUS_DETECTOR_GROUP")} ({$"D {x.x.First} - D {x.x.Last}"})"));
    }
    
    internal static IEnumerable<PeridectConfig> CreateLipInputs(this Config config, IStringLocalizer localizer)
    {
        // An entry counts only when both its LIP address and its pin are non-zero.
        return config
            .LmInputs.Pins.LMInput.Select((x, i) => (x, i))
            .Where(x => x.x.Address != 0 && x.x.Pin != 0)
            .Select(x => createNode("DRALARIA_PERIDECT_PLUS_LIP_INPUT", new Dictionary<string, object> {
                    { "address", x.i + 1 },
                    { "lip", x.x.Address },
                    { "pin", x.x.Pin },
                    { "description", x.x.Description },
                },
                $"{localizer.GetUnitLocalization("DRALARIA_PERIDECT_PLUS_LIP_INPUT")} ({x.i + 1})"));
    }

    internal static IEnumerable<PeridectConfig> CreateOutputs(this Config config, IStringLocalizer localizer)
    {
        // An output counts only with a non-zero device and non-empty pin data; only its position
        // is stored as its address.
        return config
            .Outputs.Pins.Pin.Select((x, i) => (x, i))
            .Where(x => x.x.Dev != 0 && !string.IsNullOrEmpty(x.x.PinData.Data))
            .Select(x => createNode("DRALARIA_PERIDECT_PLUS_OUTPUT", new Dictionary<string, object> { { "address", x.i + 1 } },
                $"{localizer.GetUnitLocalization("DRALARIA_PERIDECT_PLUS_OUTPUT")} ({x.i + 1})"));
    }
    
    internal static IEnumerable<PeridectConfig> CreateInputs(this Config config, IStringLocalizer localizer)
    {
        return config
            .Inputs.Pins.Pin.Select((x, i) => (x, i))
            .Where(x => x.x.Dev != 0 && !string.IsNullOrEmpty(x.x.PinData.Data))
            .Select(x => createNode("DRALARIA_PERIDECT_PLUS_INPUT", new Dictionary<string, object> {
                    { "address", x.i + 1 },
                    { "description", x.x.Description },
                },
                $"{localizer.GetUnitLocalization("DRALARIA_PERIDECT_PLUS_INPUT")} ({x.i + 1})"));
    }

    /// <summary>
    /// A missing name becomes an empty string and missing children an empty list, so callers never
    /// get nulls in these fields.
    /// </summary>
    private static PeridectConfig createNode(string internalType, IDictionary<string, object> settings, string? name = null, IEnumerable<PeridectConfig>? children = null)
    {
        return new PeridectConfig(
            name ?? string.Empty,
            internalType,
            settings,
            children ?? []);
    }
    
}
