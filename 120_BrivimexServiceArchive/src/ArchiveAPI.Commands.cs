using Brivimex.API;
using Brivimex.Service.Archive.Commands;

namespace Brivimex.Service.Archive;

public partial class ArchiveAPI
{
  /// <summary>
  /// Command API for <see cref="ArchiveAPI"/> service.
  /// </summary>
  [ApiCommands]
  public abstract class Commands
  {
    /// <summary>
    /// Fetch filter schema.
    /// </summary>
    [ApiReturn(typeof(Brivimex.API.Commands.EntityFilterSchemaGetResponse))]
    [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
    public const string FilterSchemaGet = "filter_schema_get";

    /// <summary>
    /// Query archive database with specified predicate.
    /// </summary>
    [ApiArgument(typeof(QueryArguments), false)]
    [ApiReturn(typeof(QueryResponse))]
    [TitleAttribute]
    [DescriptionAttribute]
    public const string Query = "query";

    /// <summary>
    /// Query archive database with provided filtering parameters.
    /// </summary>
    [ApiArgument(typeof(QueryFilterArguments), false)]
    [ApiReturn(typeof(QueryResponse))]
    [TitleAttribute]
    [DescriptionAttribute]
    public const string QueryWithFilter = "query_with_filter";

    /// <summary>
    /// Executes backup procedure which retrieves all commited entries from database, serializes them to JSON and stores results into file.
    /// </summary>
    [ApiArgument(typeof(BackupArguments), true)]
    [ApiReturn(typeof(BackupResponse))]
    [TitleAttribute]
    [DescriptionAttribute]
    public const string Backup = "backup";

    /// <summary>
    /// Executes backup restore procedure.
    /// Command deserializes backup JSON file, finds missing entries from database <c>entries</c> collection and restores them into database.
    /// </summary>
    [ApiArgument(typeof(BackupRestoreArguments), false)]
    [ApiReturn(typeof(BackupRestoreResponse))]
    [TitleAttribute]
    [DescriptionAttribute]
    public const string BackupRestore = "backup_restore";
  }
}
