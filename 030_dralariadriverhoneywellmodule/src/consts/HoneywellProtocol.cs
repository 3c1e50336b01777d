/*
 * Defines records that System.Text.Json reads and writes for Honeywell panel data: a nested count
 * of controllers, partitions and zones, and an envelope with panel connection MACs, one controller
 * event and panel states. The "property:" target puts each JsonPropertyName on the generated
 * property, so the JSON name, not the C# name, decides binding.
 */
using dralaria.lib.driver;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace dralaria.driver.honeywell.module.consts
{
    /// <summary>
    /// The JSON key "Partitions" fills the Controllers list, so the wire name and the property name
    /// differ.
    /// </summary>
    public record HoneywelCount(
        [property: JsonPropertyName("Partitions")] List<HoneywelControllerCount> Controllers
    );

    public record HoneywelControllerCount(
        [property: JsonPropertyName("ZoneCount")] List<HoneywelPartitionsCount> Partitions
        ,[property: JsonPropertyName("Mac")] string Mac
    );

    public record HoneywelPartitionsCount(
        [property: JsonPropertyName("ZoneCount")] int ZoneCount
    );

    public record HoneywellProtocol(
        [property: JsonPropertyName("PanelConnect")] MacProtocol PanelConnect
        ,[property: JsonPropertyName("ControllerEvent")] ControllerProtocol ControllerEvent
        ,[property: JsonPropertyName("States")] HoneywellStates States
    );

    public record MacProtocol(
        [property: JsonPropertyName("Mac")] List<string> Mac        
    );

    /// <summary>
    /// Playback is a long and the IsNewEvent and IsZone flags are ints, so JSON for them must be
    /// numbers, not strings or booleans.
    /// </summary>
    public record ControllerProtocol(
        [property: JsonPropertyName("Mac")] string Mac
        ,[property: JsonPropertyName("Playback")] long Playback
        ,[property: JsonPropertyName("Account")] string Account
        ,[property: JsonPropertyName("IsNewEvent")] int IsNewEvent
        ,[property: JsonPropertyName("CID")] string CID
        ,[property: JsonPropertyName("SubSystemID")] string SubSystemID
        ,[property: JsonPropertyName("IsZone")] int IsZone
        ,[property: JsonPropertyName("Code")] string Code
    );

    public record HoneywellStates(
        [property: JsonPropertyName("Panels")] List<HoneywellMACStates> Panels
    );

}
