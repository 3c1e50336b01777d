/*
 * Reply to the query command, whose items are typed as plain MqttDelivery rather than
 * ArchiveRecord; it can be built empty, from one item, or from a sequence.
 */
using System.Collections.Generic;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service.Archivist.Commands
{
    [Name("archive_records_query")]
    public class RecordsQueryResponse : EntityItems<MqttDelivery>
    {
        public RecordsQueryResponse() { }
        public RecordsQueryResponse(MqttDelivery item) : base(item) { }
        public RecordsQueryResponse(IEnumerable<MqttDelivery> items) : base(items) { }
    }
}
