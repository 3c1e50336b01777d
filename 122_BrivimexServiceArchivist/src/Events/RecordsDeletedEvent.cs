/*
 * Payload of the archive_records_deleted event, holding ArchiveRecord items; it can be built
 * empty, from one record, or from a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Archivist.Events
{
    [Name("archive_records_deleted")]
    public class RecordsDeletedEvent : EntityItems<ArchiveRecord>
    {
        public RecordsDeletedEvent() { }
        public RecordsDeletedEvent(ArchiveRecord item) : base(item) { }
        public RecordsDeletedEvent(IEnumerable<ArchiveRecord> items) : base(items) { }
    }
}
