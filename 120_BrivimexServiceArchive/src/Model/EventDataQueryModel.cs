using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Service.Archive.Model;

/// <summary>
/// Event data sent via Event Bus used for archive querying.
/// </summary>
public class EventDataQueryModel
{
  /// <summary>
  /// Event data items.
  /// </summary>
  [JsonProperty(PropertyName = "items")]
  public List<EventDataItemQueryModel> Items { get; set; }
}
