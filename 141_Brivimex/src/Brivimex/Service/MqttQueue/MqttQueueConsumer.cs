/*
 * Endpoint that lets a local handler receive deliveries from a remote queue. A semaphore
 * serializes Consume and ConsumeCancel, so the handler registration and the remote consume state
 * change together. The subscription token is both the live handler registration and the
 * IsConsuming flag. Disposal cancels an active consume before the base endpoint is torn down.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.MqttQueue.Commands;

namespace Brivimex.Service.MqttQueue
{
	public class MqttQueueConsumer : LocalEndpoint, IMqttQueueConsumer
	{
		private readonly IMqttQueueClient _mqttQueueClient;

		private Func<IDeliveryHandlerContext, MqttQueueDeliverArguments, Task> _consumeHandler;

		private readonly SemaphoreSlim _consumeHandlerSync = new SemaphoreSlim(1);

		private IDisposable _consumeSubscriptionToken;


		/// <summary>
		/// The endpoint signature takes the client's node and adds the details parts queue name and
		/// "consumer"; for a queue "orders" the parts are "orders", "consumer".
		/// </summary>
		public MqttQueueConsumer(IServiceContext context, EndpointSignature consumerSignature, IMqttQueueClient mqttQueueClient, ILogger<MqttQueueConsumer> logger = null)
			: base(
				  context, 
				  MqttQueueConsumerAPI.Signature.WithoutDetails().WithNode(mqttQueueClient.Signature.Node).WithDetailsParts(new[] { mqttQueueClient.Name, "consumer" }),
				  "mqtt_queue_consumer",
				  logger)
		{
			BeaconControl = true;

			_mqttQueueClient = mqttQueueClient;
			ConsumerSignature = consumerSignature;
		}

		protected override async ValueTask DisposeAsyncCore()
		{
			// Cancels only while a handler is registered, which avoids a needless remote cancel on
			// disposal.
			if (IsConsuming)
				await ConsumeCancel();
			await base.DisposeAsyncCore();
		}

		public EndpointSignature ConsumerSignature { get; }


		public bool IsConsuming => _consumeSubscriptionToken.IsNotNull();

		public async Task<MqttResult<MqttQueueConsumeResponse>> Consume(Func<IDeliveryHandlerContext, MqttQueueDeliverArguments, Task> handler, MqttQueueConsumeParameters consumeParameters = null)
		{
			using (await _consumeHandlerSync.LockAsync())
			{
				// Drops any earlier registration so that only one handler is attached at a time.
				_consumeSubscriptionToken?.Dispose();
				_consumeSubscriptionToken = null;
				_consumeHandler = handler;
				// The handler is registered before the remote consume request is sent.
				_consumeSubscriptionToken = await Commands.AddHandler<MqttQueueDeliverArguments>(_consumeHandler);

				var result = await _mqttQueueClient.Consume(ConsumerSignature, consumeParameters);
				// On failure the registration is undone, so IsConsuming reads false again.
				if (result.IsOk.IsFalse())
				{
					_consumeSubscriptionToken.Dispose();
					_consumeSubscriptionToken = null;
				}
				return result;
			}
		}

		public async Task<MqttResult<MqttQueueConsumeCancelResponse>> ConsumeCancel()
		{
			using (await _consumeHandlerSync.LockAsync())
			{
				var result = await _mqttQueueClient.ConsumeCancel(ConsumerSignature);
				// The local handler is removed only when the remote cancel succeeds; after a
				// failure IsConsuming stays true.
				if (result.IsOk)
				{
					_consumeSubscriptionToken?.Dispose();
					_consumeSubscriptionToken = null;
				}
				return result;
			}
		}
	}
}
