using Newtonsoft.Json;

namespace Brivimex.Service.Archive.Model;

/// <summary>
/// Payload for <see cref="EntryModel"/> used for querying.
/// </summary>
public class EntryPayloadQueryModel
{
  /// <summary>
  /// Event data payload.
  /// </summary>
  [JsonProperty(PropertyName = "@event_data")]
  public EventDataQueryModel EventData { get; set; }
}
