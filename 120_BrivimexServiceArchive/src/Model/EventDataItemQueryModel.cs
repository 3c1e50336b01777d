using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Service.Archive.Model;

/// <summary>
/// Event data item used for archive querying.
/// </summary>
public class EventDataItemQueryModel
{
  /// <summary>
  /// Type.
  /// </summary>
  [JsonProperty(PropertyName = "type")]
  public string Type { get; set; }

  /// <summary>
  /// ID.
  /// </summary>
  [JsonProperty(PropertyName = "id")]
  public string ID { get; set; }

  /// <summary>
  /// ID of a parent node.
  /// </summary>
  [JsonProperty(PropertyName = "parent_id")]
  public string ParentID { get; set; }

  /// <summary>
  /// Traits.
  /// </summary>
  [JsonProperty(PropertyName = "traits")]
  public List<string> Traits { get; set; }
  
  /// <summary>
  /// Value type, where the value is known to be a specific type.
  /// </summary>
  [JsonProperty(PropertyName = "value_type")]
  public string ValueType { get; set; }
}

/// <summary>
/// Event data item used for archive querying.
/// </summary>
public class EventDataItemQueryModel<TValue> : EventDataItemQueryModel
{
  /// <summary>
  /// Value.
  /// </summary>
  [JsonProperty(PropertyName = "value")]
  public TValue Value { get; set; }
}
