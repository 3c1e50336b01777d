/*
 * Arguments for the get command: the shared archive filter fields, plus a Builder property that
 * returns a fresh builder on every read.
 */
using Newtonsoft.Json;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;

namespace Brivimex.Service.Archivist.Commands
{
    [Name("archive_records_get")]
    public class RecordsGetArguments : ArchiveRecordsQueryBasic
    {
        public static ArchiveRecordsQueryBuilder<RecordsGetArguments> Builder =>
            new ArchiveRecordsQueryBuilder<RecordsGetArguments>();
    }
}
