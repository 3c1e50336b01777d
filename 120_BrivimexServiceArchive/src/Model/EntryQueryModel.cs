namespace Brivimex.Service.Archive.Model;

/// <summary>
/// Single archive entry that was used to store into database with main <c>entries</c> index.
/// </summary>
public class EntryQueryModel : EntryModelBase
{
  /// <summary>
  /// Payloads.
  /// </summary>
  public EntryPayloadQueryModel Payload { get; set; }
}
