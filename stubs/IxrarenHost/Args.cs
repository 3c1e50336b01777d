// Command line of the Ixraren host stand-in, and the device settings it sends as property descriptors.
using System.Text.Json;
using Drivers.Ixraren.V2;

namespace IxrarenHost;

/// <summary>
/// Parse walks the command line once, building the record through with-copies for single-valued
/// flags; --action, --change and --download instead add to lists on the current instance, which
/// with-copies share because they copy the list references. A --download given after any --change
/// goes to LaterDownloads. A flag missing its value throws IndexOutOfRangeException.
/// Properties.From maps each JSON member to a descriptor and recurses into nested objects; numbers
/// that fit an Int32 become ValueInt32 and other numbers ValueDouble, while arrays and nulls set no
/// value.
/// </summary>
internal record Args
{
    public string? Driver { get; init; }
    public string? Connect { get; init; }
    public int Port { get; init; } = 50551;
    public int AmPort { get; init; } = 50552;
    public string Node { get; init; } = "node1";
    public string? Vendor { get; init; }
    public string? Model { get; init; }
    public string Firmware { get; init; } = "1.0.0";
    public string Uid { get; init; } = "device1";
    public string Settings { get; init; } = "{}";
    /// <summary>The access manager's timezones, departments, levels and people, loaded at start.</summary>
    public string? People { get; init; }
    public List<(string Unit, string Action, string Arguments)> Actions { get; } = [];
    public List<string> Downloads { get; } = [];
    /// <summary>A --download given after a --change runs after the changes.</summary>
    public List<string> LaterDownloads { get; } = [];
    public List<(string Unit, string Settings)> Changes { get; } = [];
    public int Wait { get; init; } = 3;
    public int Pause { get; init; }
    /// <summary>Seconds between UploadData and ImportData, to change the device's data by hand.</summary>
    public int ImportPause { get; init; }
    public bool Terminate { get; init; }
    public bool Remove { get; init; }

    public static Args Parse(string[] args)
    {
        var result = new Args();
        for (var i = 0; i < args.Length; i++)
        {
            string next() => args[++i];
            result = args[i] switch
            {
                "--driver" => result with { Driver = next() },
                "--connect" => result with { Connect = next() },
                "--port" => result with { Port = int.Parse(next()) },
                "--am-port" => result with { AmPort = int.Parse(next()) },
                "--node" => result with { Node = next() },
                "--vendor" => result with { Vendor = next() },
                "--model" => result with { Model = next() },
                "--firmware" => result with { Firmware = next() },
                "--uid" => result with { Uid = next() },
                "--settings" => result with { Settings = next() },
                "--people" => result with { People = next() },
                "--wait" => result with { Wait = int.Parse(next()) },
                "--pause" => result with { Pause = int.Parse(next()) },
                "--import-pause" => result with { ImportPause = int.Parse(next()) },
                "--terminate" => result with { Terminate = true },
                "--remove" => result with { Remove = true },
                "--action" => result.with(next()),
                "--download" => result.download(next()),
                "--change" => result.change(next()),
                _ => throw new ArgumentException($"Unknown argument {args[i]}")
            };
        }
        return result;
    }

    private Args download(string unit)
    {
        (Changes.Count == 0 ? Downloads : LaterDownloads).Add(unit);
        return this;
    }

    private Args change(string change)
    {
        var parts = change.Split(':', 2);
        Changes.Add((parts[0], parts[1]));
        return this;
    }

    private Args with(string action)
    {
        var parts = action.Split(':', 3);
        Actions.Add((parts[0], parts[1], parts.Length > 2 ? parts[2] : "{}"));
        return this;
    }
}

internal static class Properties
{
    /// <summary>
    /// A JSON object as property descriptors: strings, numbers, booleans and nested objects (groups).
    /// </summary>
    public static IEnumerable<PropertyDescriptor> From(string json) => from(JsonDocument.Parse(json).RootElement);

    private static IEnumerable<PropertyDescriptor> from(JsonElement element) =>
        element.EnumerateObject().Select(p =>
        {
            var property = new PropertyDescriptor { Id = p.Name, Name = p.Name };
            switch (p.Value.ValueKind)
            {
                case JsonValueKind.String: property.ValueString = p.Value.GetString(); break;
                case JsonValueKind.True or JsonValueKind.False: property.ValueBool = p.Value.GetBoolean(); break;
                case JsonValueKind.Number when p.Value.TryGetInt32(out var number): property.ValueInt32 = number; break;
                case JsonValueKind.Number: property.ValueDouble = p.Value.GetDouble(); break;
                case JsonValueKind.Object: property.ValueProperties = new PropertyDescriptorGroup { Properties = { from(p.Value) } }; break;
            }
            return property;
        });
}
