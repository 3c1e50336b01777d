/*
 * Arguments for the delete command: the shared archive filter fields, plus a Builder property that
 * returns a fresh builder on every read.
 */
using Newtonsoft.Json;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;

namespace Brivimex.Service.Archivist.Commands
{
    [Name("archive_records_delete")]
    public class RecordsDeleteArguments : ArchiveRecordsQueryBasic
    {
        public static ArchiveRecordsQueryBuilder<RecordsDeleteArguments> Builder =>
            new ArchiveRecordsQueryBuilder<RecordsDeleteArguments>();
    }
}
