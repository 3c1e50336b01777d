/*
 * Reply to the delete command, holding ArchiveRecord items; it can be built empty, from one
 * record, or from a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Archivist.Commands
{
    [Name("archive_records_delete")]
    public class RecordsDeleteResponse : EntityItems<ArchiveRecord>
    {
        public RecordsDeleteResponse() { }
        public RecordsDeleteResponse(ArchiveRecord item) : base(item) { }
        public RecordsDeleteResponse(IEnumerable<ArchiveRecord> items) : base(items) { }
    }
}
