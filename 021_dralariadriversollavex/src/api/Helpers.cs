/*
 * Turns a JSON device event into a flat message. EventDevice binds the four JSON fields, and
 * ToMessage splits its Device string into serial, repeater and sensor ids and normalises the case
 * of the event and value.
 */
using System.Text.Json.Serialization;
using dralaria.driver.sollavex.module.consts;

namespace dralaria.driver.sollavex.api;

public record EventDevice(
    [property: JsonPropertyName("Device")] string Device,
    [property: JsonPropertyName("Event")] string Event,
    [property: JsonPropertyName("Value")] string Value,
    [property: JsonPropertyName("Location")] string Location
);

public record struct EventMessage(
    string Serial,
    string RepeaterId,
    string SensorId,
    string Value,
    string EventId,
    string Location
);

internal static class EventHelper
{
    internal static EventMessage ToMessage(this EventDevice evDev)
    {
        // Device is read as three dash-separated parts. For example, "abc-12-3" gives Serial
        // "abc", RepeaterId "12" and SensorId "3", and the last two parts may hold digits only.
        var match = System.Text.RegularExpressions.Regex.Match(evDev.Device,"^(\\w*)-(\\d*)-(\\d*)");
        if (match.Groups.Count < 3)
        {
            throw new System.Exception();
        }

        var cloudId = match.Groups[1].Value;
        var repeaterId = match.Groups[2].Value;
        var sensor = match.Groups[3].Value;
        return new EventMessage
        {
            EventId = evDev.Event.ToUpper(),
            Value = evDev.Value.ToLower(),
            Location = evDev.Location,
            RepeaterId = repeaterId,
            SensorId = sensor,
            Serial = cloudId
        };
    }
}
