using System.ComponentModel;
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Service.Archive.Events;

namespace Brivimex.Service.Archive;

public partial class ArchiveAPI
{
  /// <summary>
  /// Event API for <see cref="ArchiveAPI"/> service.
  /// </summary>
  [ApiEvents]
  public abstract class Events
  {
    /// <summary>
    /// Occurs when backup is created.
    /// </summary>
    [ApiReturn(typeof(BackupCreatedEvent))]
    [TitleAttribute]
    [DescriptionAttribute]
    [EventCategory(EventCategoryType.Informational)]
    [EventCategory(EventCategoryType.Security)]
    [EventIsVerbalized]
    public const string BackupCreated = "backup_created";
    
    /// <summary>
    /// Occurs when backup restoration finished.
    /// </summary>
    [ApiReturn(typeof(BackupRestoredEvent))]
    [TitleAttribute]
    [DescriptionAttribute]
    [EventCategory(EventCategoryType.Informational)]
    [EventCategory(EventCategoryType.Security)]
    [EventIsVerbalized]
    public const string BackupRestored = "backup_restored";
  }
}
