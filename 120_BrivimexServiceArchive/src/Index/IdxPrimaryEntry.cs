using System;
using System.Collections.Generic;

namespace Brivimex.Service.Archive.Index;

/// <summary>
/// Primary entry index.
/// </summary>
public class IdxPrimaryEntry
{
  /// <summary>
  /// Event timestamp.
  /// </summary>
  public DateTimeOffset Timestamp { get; set; }
  
  /// <summary>
  /// Schema.
  /// </summary>
  public string Schema { get; set; }
  
  /// <summary>
  /// Name (a.k.a event name).
  /// </summary>
  public string Name { get; set; }
  
  /// <summary>
  /// Qualified name.
  /// </summary>
  public string QualifiedName { get; set; }
  
  /// <summary>
  /// Operator name.
  /// </summary>
  public string OperatorName { get; set; }
  
  /// <summary>
  /// Scope indices.
  /// </summary>
  public List<int> ScopeIndices { get; set; }
  
  /// <summary>
  /// Indexed event data.
  /// </summary>
  public IDictionary<string, List<string>> IDs { get; set; }
}
