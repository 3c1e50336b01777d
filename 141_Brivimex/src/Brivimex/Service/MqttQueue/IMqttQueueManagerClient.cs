/*
 * Remote endpoint that manages queues as a set. It lists queue digests, fetches queues by name or
 * by correlation data, and declares and deletes queues. It also exposes events for declared and
 * deleted queues.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Newtonsoft.Json.Linq;

using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.MqttQueue.Commands;
using Brivimex.Service.MqttQueue.Events;

namespace Brivimex.Service.MqttQueue
{
	public interface IMqttQueueManagerClient : IRemoteEndpoint
	{
		IDeliverySubscription<MqttQueueDeclaredEvent> QueueDeclared { get; }

		IDeliverySubscription<MqttQueueDeletedEvent> QueueDeleted { get; }


		Task<MqttResult<IList<MqttQueueDigestDto>>> QueuesList(RequestParameters parameters = null);
		Task<MqttResult<IList<MqttQueueDto>>> QueuesGet(IEnumerable<string> names, RequestParameters parameters = null);
		Task<MqttResult<MqttQueueDto>> QueueGet(string name, RequestParameters parameters = null);

		/// <summary>
		/// The implementation serializes data to JSON before sending it, so any serializable value
		/// can be matched.
		/// </summary>
		Task<MqttResult<IList<MqttQueueDto>>> QueuesGetByCorrelationData<TData>(TData data, RequestParameters parameters = null);

		/// <summary>
		/// Passing null topics sends no subscription list; each given topic becomes one queue
		/// subscription.
		/// </summary>
		Task<MqttResult<MqttQueueDto>> QueueDeclare(string name, IEnumerable<string> topics, ulong? lenghQuota = null, ulong? sizeQuota = null, JToken correlationData = null, RequestParameters parameters = null);
		Task<MqttResult<IList<MqttQueueDto>>> QueuesDelete(IEnumerable<string> names, RequestParameters parameters = null);
		Task<MqttResult<MqttQueueDto>> QueueDelete(string name, RequestParameters parameters = null);
	}
}
