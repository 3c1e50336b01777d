using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.Archive.Commands;

/// <summary>
/// Query arguments used for query API command.
/// </summary>
[Name(ArchiveAPI.Commands.Query)]
public class QueryArguments
{
  /// <summary>
  /// Predicate to filter results.
  /// </summary>
  [JsonProperty(PropertyName = "predicate")]
  [JsonRequired]
  public JObject Predicate { get; set; }

  /// <summary>
  /// Direction of returned results.
  /// </summary>
  /// <remarks>
  /// By default results are sorted in descending order (newest
  /// entries are returned first).
  /// </remarks>
  [JsonProperty(PropertyName = "direction")]
  public ResultDirectionType Direction { get; set; } = ResultDirectionType.Descending;
  
  /// <summary>
  /// Limit parameters.
  /// </summary>
  [JsonProperty(PropertyName = "limits", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
  public QueryLimitParameters Limits { get; set; }
  
  /// <summary>
  /// Schemas to exclude from results. It is omitted from the JSON when null, so null and an absent
  /// key read the same.
  /// </summary>
  [JsonProperty(PropertyName = "schemas_blacklist", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
  public List<string> SchemasBlacklist { get; set; }
  
  /// <summary>
  /// Schemas to include. Null is handled the same way as the blacklist: nothing is sent.
  /// </summary>
  [JsonProperty(PropertyName = "schemas_whitelist", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
  public List<string> SchemasWhitelist { get; set; }
}
