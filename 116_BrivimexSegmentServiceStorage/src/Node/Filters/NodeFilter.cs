/*
 * Node query filter extending BaseFilter: each property is an optional set of accepted values
 * under its own JSON name, such as node_name or serial_number. Every set is nullable, so a key
 * missing from the JSON leaves that property null.
 */
namespace Brivimex.Segment.Service.Storage.Node.Filters;

using Filter;
using Hive;
using Newtonsoft.Json;

public class NodeFilter: BaseFilter
{
    [JsonProperty(PropertyName = "title")]
    public HashSet<string>? Title { get; set; }

    [JsonProperty(PropertyName = "type")]
    public HashSet<NodeType>? Type { get; set; }

    [JsonProperty(PropertyName = "model")]
    public HashSet<string>? Model { get; set; }

    [JsonProperty(PropertyName = "node_name")]
    public HashSet<string>? NodeName { get; set; }

    [JsonProperty(PropertyName = "serial_number")]
    public HashSet<string>? SerialNumber { get; set; }

    /// <summary>
    /// Manufacture-date criteria are NodaTime local date-time intervals, not plain values, so
    /// several ranges can be sent at once.
    /// </summary>
    [JsonProperty(PropertyName = "manufactured_at_intervals")]
    public HashSet<NodaTime.LocalDateTimeComplexInterval>? ManufacturedAtIntervals { get; set; }

    [JsonProperty(PropertyName = "firmware_version")]
    public HashSet<string>? FirmwareVersion { get; set; }

    [JsonProperty(PropertyName = "ip")]
    public HashSet<string>? Ip { get; set; }

    [JsonProperty(PropertyName = "categories")]
    public HashSet<string>? Categories { get; set; }
}
