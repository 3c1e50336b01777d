// Stand-in for the Sollavex Obelisk hub whose events the driver 021_dralariadriversollavex receives.
// Written from what the driver listens for and parses: each event is posted as JSON
// {"Device":"SERIAL-REPEATER-SENSOR","Event":"SMOKE","Value":"Detected","Location":"..."} to
// http://127.0.0.1:PORT/APP_KEY; "Detected" and "Released" raise and clear an alarm, BATTSTAT carries the
// battery level (NONE, LOW, GOOD, FULL) as its value. The hub keeps each sensor's active alarms and level.
using System.Net.Http.Json;

namespace ObeliskHub;

public class Hub(int port, string appKey, string serial)
{
    public const string DETECTED = "Detected";
    public const string RELEASED = "Released";

    private readonly HttpClient _http = new() { BaseAddress = new Uri($"http://127.0.0.1:{port}/") };

    /// <summary>Active alarms and battery level of each sensor that has reported, the hub as sensor 0.</summary>
    public Dictionary<int, (SortedSet<string> Alarms, string Battery)> Sensors { get; } = [];

    public async Task<string> Raise(int sensor, string ev, string value)
    {
        if (!Sensors.TryGetValue(sensor, out var s)) Sensors[sensor] = s = ([], "");
        if (ev == "BATTSTAT") Sensors[sensor] = s with { Battery = value };
        else if (value == DETECTED) s.Alarms.Add(ev);
        else s.Alarms.Remove(ev);
        var body = new { Device = $"{serial}-0-{sensor}", Event = ev, Value = value, Location = $"Sensor {sensor}" };
        try
        {
            var answer = await _http.PostAsJsonAsync(appKey, body);
            return $"{body.Device} {ev} {value}: {(int)answer.StatusCode}";
        }
        catch (HttpRequestException e)
        {
            return $"{body.Device} {ev} {value}: {e.Message}";
        }
    }

    public string List() => string.Join("\n", Sensors.Select(s => $"{s.Key}: {string.Join(",", s.Value.Alarms)} {s.Value.Battery}"));
}
