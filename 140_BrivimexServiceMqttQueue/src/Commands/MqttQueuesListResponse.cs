/*
 * Reply to queues_list returns digest DTOs rather than full queue DTOs.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queues_list")]
    public class MqttQueuesListResponse : EntityItems<MqttQueueDigestDto> { }
}
