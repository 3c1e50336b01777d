/*
 * Describes the client for one named MQTT queue held by a remote queue service. Callers can
 * declare, delete, inspect or purge the queue. Items are read by peeking, by dequeuing outright,
 * or by dequeuing uncommitted and then committing or rolling back by item ID. Queue state and
 * consumer events arrive through delivery subscriptions. Push delivery goes through
 * ConsumerCreate, whose consumer calls the internal Consume and ConsumeCancel members with its own
 * signature.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using Newtonsoft.Json.Linq;

using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.MqttQueue.Commands;
using Brivimex.Service.MqttQueue.Events;

namespace Brivimex.Service.MqttQueue
{
	public interface IMqttQueueClient : IRemoteEndpoint
	{
		/// <summary>
		/// The state type argument is nullable, so subscribers must handle a null state.
		/// </summary>
		IDeliverySubscription<MqttQueueState?> State { get; }

		/// <summary>
		/// Delivers EntityModification values that wrap the nullable state, where State delivers
		/// the bare state.
		/// </summary>
		IDeliverySubscription<EntityModification<MqttQueueState?>> StateChanged { get; }


		/// <summary>
		/// Raised when consumer was attached (added) to the queue.
		/// </summary>
		IDeliverySubscription<MqttQueueConsumerAttachedEvent> QueueConsumerAttached { get; }

		/// <summary>
		/// Raised when consumer was detached (removed) from the queue.
		/// </summary>
		IDeliverySubscription<MqttQueueConsumerDetachedEvent> QueueConsumerDetached { get; }

		IDeliverySubscription<MqttQueuePurgedEvent> QueuePurged { get; }


		string Name { get; }

		Task<MqttResult<MqttQueueDto>> Declare(IEnumerable<string> topics = null, ulong? lenghQuota = null, ulong? sizeQuota = null, JToken correlationData = null, RequestParameters parameters = null);
		Task<MqttResult<MqttQueueDto>> Delete(RequestParameters parameters = null);

		Task<MqttResult<MqttQueueDto>> InformationGet(RequestParameters parameters = null);


		Task<MqttResult<MqttQueuePeekResponse>> Peek(ulong indexFrom = default, ulong count = 1, RequestParameters parameters = null);
		Task<MqttResult<MqttQueueDequeueResponse>> Dequeue(ulong count = 1, RequestParameters parameters = null);
		Task<MqttResult<MqttQueueDequeueUncommittedResponse>> DequeueUncommitted(ulong count = 1, TimeSpan? commitTimeout = null, RequestParameters parameters = null);
		Task<MqttResult<MqttQueueDequeueCommitResponse>> DequeueCommit(IEnumerable<ulong> itemIDs, RequestParameters parameters = null);
		Task<MqttResult<MqttQueueDequeueRollbackResponse>> DequeueRollback(IEnumerable<ulong> itemIDs, RequestParameters parameters = null);

		Task<IMqttQueueConsumer> ConsumerCreate(EndpointSignature consumerSignature);
		/// <summary>
		/// These internal members are reachable only inside this assembly; MqttQueueConsumer
		/// forwards its Consume and ConsumeCancel calls here together with its ConsumerSignature.
		/// </summary>
		internal Task<MqttResult<MqttQueueConsumeResponse>> Consume(EndpointSignature consumerSignature, MqttQueueConsumeParameters consumeParameters = null, RequestParameters parameters = null);
		internal Task<MqttResult<MqttQueueConsumeCancelResponse>> ConsumeCancel(EndpointSignature consumerSignature, RequestParameters parameters = null);


		Task<MqttResult<MqttQueuePurgeResponse>> Purge(RequestParameters parameters = null);

		/// <summary>
		/// The processor receives each dequeued batch as a list of deliveries plus the cancellation
		/// token and returns a bool; canDequeue and logger may be left null.
		/// </summary>
		Task DequeueConsumerStart(
			Func<List<MqttDelivery>, CancellationToken, Task<bool>> queueItemsProcessor,
			ulong dequeueBatchSize,
			TimeSpan commitTimeout,
			CancellationToken cancellationToken,
			AsyncBoolean canDequeue = null,
			ILogger logger = null);
	}
}
