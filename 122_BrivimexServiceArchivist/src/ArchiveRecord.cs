/*
 * Archived MQTT delivery tagged archive_record, adding a long record number under JSON key "rid".
 */
using Newtonsoft.Json;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Archivist.Events;

namespace Brivimex.Service.Archivist
{
    [Name("archive_record")]
    public class ArchiveRecord : MqttDelivery
    {
        [JsonProperty(PropertyName = "rid")]
        public long RID { get; set; }
    }
}
