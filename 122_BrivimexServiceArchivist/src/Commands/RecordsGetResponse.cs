/*
 * Reply to the get command, holding ArchiveRecord items; it can be built empty, from one record,
 * or from a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Archivist.Commands
{
    [Name("archive_records_get")]
    public class RecordsGetResponse : EntityItems<ArchiveRecord>
    {
        public RecordsGetResponse() { }
        public RecordsGetResponse(ArchiveRecord item) : base(item) { }
        public RecordsGetResponse(IEnumerable<ArchiveRecord> items) : base(items) { }
    }
}
