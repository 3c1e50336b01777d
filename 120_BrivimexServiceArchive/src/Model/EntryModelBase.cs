using System.Collections.Generic;

namespace Brivimex.Service.Archive.Model;

/// <summary>
/// Node in archive database.
/// </summary>
public abstract class EntryModelBase
{
  /// <summary>
  /// Default collection name for <c>entries</c>.
  /// </summary>
  public const string CollectionName = "entries";
  
  /// <summary>
  /// Address.
  /// </summary>
  public EndpointAddressStructural Address { get; set; }

  /// <summary>
  /// Header.
  /// </summary>
  public EntryHeaderModel Header { get; set; }
  
  /// <summary>
  /// Scope indices.
  /// </summary>
  public List<int> ScopeIndices { get; set; }
}
