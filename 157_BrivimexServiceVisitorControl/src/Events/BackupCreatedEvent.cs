/*
 * Payload of the backup-created event, read and written by Newtonsoft.Json under snake_case names;
 * deserialization fails if file or entries_count is missing, while entries_deleted_count may be
 * left out, in which case it is filled with 0 and, when 0, not written.
 */
using Newtonsoft.Json;
using Brivimex.Service.FileManager.Dto;
using System.ComponentModel;

namespace Brivimex.Service.VisitorControl.Events
{
    /// <summary>
    /// Binds this payload to the backup_created constant, whose ApiReturn in turn names this class.
    /// </summary>
    [Name(VisitorControlAPI.Events.BackupCreated)]
    public class BackupCreatedEvent
    {
        //
        // File
        //

        [JsonProperty(PropertyName = "file")]
        [JsonRequired]
        public FileDto File { get; set; }

        //
        // EntriesCount
        //

        [JsonProperty(PropertyName = "entries_count")]
        [JsonRequired]
        public long EntriesCount { get; set; }

        //
        // EntriesDeletedCount
        //

        [JsonProperty(PropertyName = "entries_deleted_count", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(0L)]
        public long EntriesDeletedCount { get; set; }
    } // BackupCreatedEvent
} // Brivimex.Service.VisitorControl.Events
