/*
 * Describes the archivist endpoint for the Brivimex.API attribute layer: its name, its base
 * signature "/sys/archive", a localized title and description, three commands that get, query and
 * delete archive records, and two events for dropped and deleted records. Each command and event
 * string matches the Name attribute on the argument, response or event class that ApiArgument or
 * ApiReturn ties to it.
 */
using Brivimex.API;
using Brivimex.Service.Archivist.Commands;
using Brivimex.Service.Archivist.Events;
using Brivimex.Service.Archivist.Resources;

namespace Brivimex.Service.Archivist
{
    [ApiEndpoint(ArchivistAPI.Name, ArchivistAPI.SignatureBase)]
    [ArchivistAPI.Title, ArchivistAPI.Description]
    public abstract class ArchivistAPI
    {
        public const string Name = "archivist";
        public const string SignatureBase = "/sys/archive";

        /// <summary>
        /// Built once at type initialisation by an explicit conversion from SignatureBase.
        /// </summary>
        public static readonly EndpointSignature Signature = (EndpointSignature)SignatureBase;

        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(ArchivistAPITitle)) { }
        }

        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(ArchivistAPIDescription)) { }
        }

        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Title and Description here resolve to the nested ArchivistAPI attribute classes, so
            /// every command and event shares one pair of localized resource types.
            /// </summary>
            [ApiArgument(typeof(RecordsGetArguments), false), ApiReturn(typeof(RecordsGetResponse))]
            [Title, Description]
            public const string RecordsGet = "archive_records_get";

            [ApiArgument(typeof(RecordsQueryArguments), false), ApiReturn(typeof(RecordsQueryResponse))]
            [Title, Description]
            public const string RecordsQuery = "archive_records_query";

            [ApiArgument(typeof(RecordsDeleteArguments), false), ApiReturn(typeof(RecordsDeleteResponse))]
            [Title, Description]
            public const string RecordsDelete = "archive_records_delete";
        }

        [ApiEvents]
        public abstract class Events
        {
            [ApiReturn(typeof(RecordsDroppedEvent))]
            [Title, Description]
            public const string RecordsDropped = "archive_records_dropped";

            [ApiReturn(typeof(RecordsDeletedEvent))]
            [Title, Description]
            public const string RecordsDeleted = "archive_records_deleted";
        }
    }
}
