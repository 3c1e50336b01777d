using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Filter;

namespace Brivimex.Service.Archive.Commands;

/// <summary>
/// Query arguments used for query with filter API command.
/// </summary>
[Name(ArchiveAPI.Commands.QueryWithFilter)]
public class QueryFilterArguments
{
  /// <summary>
  /// Provided filter parameters.
  /// </summary>
  [JsonProperty(PropertyName = "filter")]
  [JsonRequired]
  public Filters.QueryFilter Filter { get; set; }
  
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
  /// Schemas to exclude from results. It is dropped from the JSON when null, so an unset list sends
  /// nothing.
  /// </summary>
  [JsonProperty(PropertyName = "schemas_blacklist", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
  public List<string> SchemasBlacklist { get; set; }

  /// <summary>
  /// Schemas to include, with the same null handling as the blacklist. The or-group and
  /// per-access-point dictionaries below set no null handling, so a null value there is written as
  /// an explicit JSON null.
  /// </summary>
  [JsonProperty(PropertyName = "schemas_whitelist", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
  public List<string> SchemasWhitelist { get; set; }

  /// <summary>
  /// "Or groups" should enclose unique values. They are used
  /// to look for one of consumed enclosed values.
  /// </summary>
  [JsonProperty(PropertyName = "filter_or_groups_per_operator_id")]
  public Dictionary<string, FilterOrGroup> OrGroupsPerOperatorId { get; set; }

  /// <summary>
  /// "Or groups" should enclose unique values. They are used
  /// to look for one of consumed enclosed values.
  /// </summary>
  [JsonProperty(PropertyName = "filter_or_groups_per_device_id")]
  public Dictionary<string, FilterOrGroup> OrGroupsPerDeviceId { get; set; }
  
  /// <summary>
  /// When enumerable (<c>HashSet</c>) has exactly one item, any occurence of found value will be matched.
  /// Otherwise results with exact sequence equal to this collection will be matched.
  /// </summary>
  [JsonProperty(PropertyName = "filter_points_predicates_per_access_point_id")]
  public Dictionary<string, Dictionary<string, HashSet<string>>> FilterPointsPredicatesPerAccessPointId { get; set; }
}
