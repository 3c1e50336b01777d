using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.API;

namespace Brivimex.Service.Archive.Commands;

/// <summary>
/// Shared by both query commands, so any field change here affects query and query_with_filter
/// alike. Entries may carry payloads as objects or as strings.
/// </summary>
[Name(ArchiveAPI.Commands.Query)]
[Name(ArchiveAPI.Commands.QueryWithFilter)]
public class QueryResponse
{
  /// <summary>
  /// Returned results.
  /// </summary>
  /// <remarks>
  /// Payloads themselves might be JSON objects or strings which can be
  /// deserialized to JSON objects, this depends on provided predicate.
  /// </remarks>
  [JsonProperty(PropertyName = "entries")]
  [JsonRequired]
  public List<JObject> Entries { get; set; }
}
