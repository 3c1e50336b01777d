/*
 * Implements the queue manager client as a RemoteEndpoint. Each method builds an arguments object,
 * sends it with Command and maps the reply payload into an MqttResult. Single-queue get and delete
 * reuse the multi-name commands with a one-element name set and keep only the first returned item.
 * A list reply that carries no items becomes an empty list rather than null.
 */
using System.Collections.Generic;
using System.Json.Serialization;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.MqttQueue.Commands;
using Brivimex.Service.MqttQueue.Events;

using Newtonsoft.Json.Linq;


namespace Brivimex.Service.MqttQueue
{
	internal class MqttQueueManagerClient : RemoteEndpoint, IMqttQueueManagerClient
	{
		/// <summary>
		/// The endpoint signature is bound to the given node, and both event subscriptions exist
		/// from construction onward.
		/// </summary>
		public MqttQueueManagerClient(IServiceContext context, string node = null, ILogger<MqttQueueManagerClient> logger = null)
			: base(context, MqttQueueManagerAPI.Signature.WithNode(node), "mqtt_queue_manager", logger)
		{
			QueueDeclared = Events.CreateTypedSubscription<MqttQueueDeclaredEvent>();
			QueueDeleted = Events.CreateTypedSubscription<MqttQueueDeletedEvent>();
		}

		public override IApiEndpointMetadata API => ApiMetadata.FromType<MqttQueueManagerAPI>();

		public IDeliverySubscription<MqttQueueDeclaredEvent> QueueDeclared { get; }

		public IDeliverySubscription<MqttQueueDeletedEvent> QueueDeleted { get; }


		/// <summary>
		/// Sends a command by name with no arguments object and returns the digest items, or an
		/// empty list when the reply has none.
		/// </summary>
		public Task<MqttResult<IList<MqttQueueDigestDto>>> QueuesList(RequestParameters parameters = null) =>
			Command("queues_list", parameters)
				.AsMqttResult(delivery => delivery.GetPayload<MqttQueuesListResponse>().Items.EmptyIfNull());

		public Task<MqttResult<IList<MqttQueueDto>>> QueuesGet(IEnumerable<string> names, RequestParameters parameters = null)
		{
			// The HashSet removes duplicate names; ["a","a","b"] is sent as {"a","b"}. A null
			// names sequence makes the HashSet constructor throw.
			var arguments = new MqttQueuesGetArguments 
			{ 
				Names = new HashSet<string>(names)
			};
			return Command(arguments, parameters)
				.AsMqttResult(delivery => delivery.GetPayload<MqttQueuesGetResponse>().Items.EmptyIfNull());
		}
		public Task<MqttResult<MqttQueueDto>> QueueGet(string name, RequestParameters parameters = null)
		{
			var arguments = new MqttQueuesGetArguments 
			{ 
				Names = new HashSet<string>(new[] { name })
			};
			// Yields null when the reply has no items or an empty item list, so a missing queue is
			// not an error here.
			return Command(arguments, parameters)
				.AsMqttResult(delivery => delivery.GetPayload<MqttQueuesGetResponse>().Items?.FirstOrDefault());
		}

		public Task<MqttResult<IList<MqttQueueDto>>> QueuesGetByCorrelationData<TData>(TData data, RequestParameters parameters = null)
		{
			// ToJson serializes the caller's value so the service can match it against the
			// correlation data stored with each queue.
			var arguments = new MqttQueuesGetByCorrelationDataArguments 
			{ 
				CorrelationData = data.ToJson()
			};
			return Command(arguments, parameters)
				.AsMqttResult(delivery => delivery.GetPayload<MqttQueuesGetByCorrelationDataResponse>().Items.EmptyIfNull());
		}

		public Task<MqttResult<MqttQueueDto>> QueueDeclare(string name, IEnumerable<string> topics, ulong? lenghQuota = null, ulong? sizeQuota = null, JToken correlationData = null, RequestParameters parameters = null)
		{
			var argument = new MqttQueueDeclareArguments
			{ 
				Name = name,
				Configuration = new MqttQueueConfiguration
				{
					Subscriptions = topics?.Select(topic => new MqttQueueSubscription { Topic = topic }).ToList(),
					LengthQuota = lenghQuota,
					SizeQuota = sizeQuota,
				},
				CorrelationData = correlationData
			};
			// Returns the single declared queue from the reply's Item.
			return Command(argument, parameters)
				.AsMqttResult(delivery => delivery.GetPayload<MqttQueueDeclareResponse>().Item);
		}

		public Task<MqttResult<IList<MqttQueueDto>>> QueuesDelete(IEnumerable<string> names, RequestParameters parameters = null)
		{
			var arguments = new MqttQueuesDeleteArguments 
			{ 
				Names = new HashSet<string>(names) 
			};
			return Command(arguments, parameters)
				.AsMqttResult(delivery => delivery.GetPayload<MqttQueuesDeleteResponse>().Items.EmptyIfNull());
		}
		public Task<MqttResult<MqttQueueDto>> QueueDelete(string name, RequestParameters parameters = null)
		{
			var arguments = new MqttQueuesDeleteArguments 
			{ 
				Names = new HashSet<string>(new[] { name })
			};
			// Same one-element pattern as QueueGet: the first deleted queue is returned, or null
			// when none came back.
			return Command(arguments, parameters)
				.AsMqttResult(delivery => delivery.GetPayload<MqttQueuesDeleteResponse>().Items?.FirstOrDefault());
		}
	}
}
