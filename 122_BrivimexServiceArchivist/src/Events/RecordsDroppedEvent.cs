/*
 * Payload of the archive_records_dropped event, holding ArchiveRecord items; it can be built
 * empty, from one record, or from a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Archivist.Events
{
    [Name("archive_records_dropped")]
    public class RecordsDroppedEvent : EntityItems<ArchiveRecord>
    {
        public RecordsDroppedEvent() { }
        public RecordsDroppedEvent(ArchiveRecord item) : base(item) { }
        public RecordsDroppedEvent(IEnumerable<ArchiveRecord> items) : base(items) { }
    }
}
