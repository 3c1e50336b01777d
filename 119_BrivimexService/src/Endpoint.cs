/*
 * Endpoint is a named participant on the MQTT bus. From its signature it derives the addresses for
 * commands, events, states, info and logs, and it owns the delivery subscriptions created on it.
 * Its lifetime object drives setup and teardown through attached hooks. Finalizing runs
 * OnFinalizing with MQTT communication errors ignored, and on finalized the subscriptions are
 * disposed and OnFinalized runs. Disposing requests finalization, and only the async form waits
 * for it to finish.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using MQTTnet.Exceptions;
using MQTTnet.Protocol;

using Brivimex.Bus.Mqtt;

namespace Brivimex.Service
{
	public class Endpoint 
		: AsyncDisposable
		, IEndpoint
	{
		public Endpoint(IServiceContext context, EndpointSignature signature, string schema, ILogger? logger = default)
		{
			context.CheckIsNotNull();

            // A signature without a node takes the service's node. The check below then rejects
            // any signature that is still not fully qualified.
            if (signature.Node.IsNullOrWhitespace())
                signature = signature.WithNode(context.ServiceSignature.Node);

			signature.Check(value => value.IsFullyQualified(), value => $"{value} is not fully qualified endpoint signature");

			Context     = context;
			Signature   = signature;
			Schema      = schema;
			Logger      = logger;

			// OnFinalizedInternal, which disposes the subscriptions, is registered ahead of the
			// overridable OnFinalized.
			_lifetime.OnInitializing    += OnInitializing;
			_lifetime.OnFinalizing      += OnFinalizingInternal;
			_lifetime.OnFinalized       += OnFinalizedInternal;
			_lifetime.OnFinalized       += OnFinalized;

			CommandsAddress             = Signature.ToEndpointAddress("command");
			EventsAddress               = Signature.ToEndpointAddress("event");
			StatesAddress               = Signature.ToEndpointAddress("state");
			InformationAddress          = Signature.ToEndpointAddress("info");
			// In MQTT, '#' matches all remaining topic levels, so LogsAddress covers every log
			// level and each per-level address covers that level's subtree.
			LogsAddress                 = Signature.ToEndpointAddress("log", "#");
			LogsTraceAddress            = Signature.ToEndpointAddress("log", "trace/#");
			LogsDebugAddress            = Signature.ToEndpointAddress("log", "debug/#");
			LogsInformationAddress      = Signature.ToEndpointAddress("log", "info/#");
			LogsWarningAddress          = Signature.ToEndpointAddress("log", "warning/#");
			LogsErrorAddress            = Signature.ToEndpointAddress("log", "error/#");
			LogsCriticalAddress         = Signature.ToEndpointAddress("log", "critical/#");
		}

		protected override void Dispose(bool disposing)
		{
			// Synchronous disposal only requests finalization and does not wait for it to
			// complete; DisposeAsyncCore waits.
			if (disposing)
				Lifetime.RequestFinalize();

			base.Dispose(disposing);
		}

		protected override async ValueTask DisposeAsyncCore()
		{
			Lifetime.RequestFinalize();

			await Lifetime.WaitUntilFinalized();
		}

		#region IEndpoint impl

		public EndpointSignature				Signature						{ get; }
		public string							Schema							{ get; }
		public IServiceContext					Context							{ get; }
		public IEndpointLifetime				Lifetime						=> _lifetime;
		public ILogger?							Logger							{ get; }

		public EndpointAddress					CommandsAddress					{ get; }
		public EndpointAddress					EventsAddress					{ get; }
		public EndpointAddress					StatesAddress					{ get; }
		public EndpointAddress					InformationAddress				{ get; }
		public EndpointAddress					LogsAddress						{ get; }
		public EndpointAddress					LogsTraceAddress				{ get; }
		public EndpointAddress					LogsDebugAddress				{ get; }
		public EndpointAddress					LogsInformationAddress			{ get; }
		public EndpointAddress					LogsWarningAddress				{ get; }
		public EndpointAddress					LogsErrorAddress				{ get; }
		public EndpointAddress					LogsCriticalAddress				{ get; }

		public object?							CorrelationData					{ get; set; }

		public Task								Initialize						()
			=> Lifetime.Initialize();

		protected virtual Task					OnInitializing					()
			=> Task.CompletedTask;

		private async Task						OnFinalizingInternal			()
		{
			try
			{
				await OnFinalizing();
			}
			catch (MqttCommunicationException)
			{
			}
		}

		protected virtual Task					OnFinalizing					()
			=> Task.CompletedTask;

		protected virtual Task					OnFinalized						()
			=> Task.CompletedTask;

		private async Task						OnFinalizedInternal				()
		{
			// Each subscription yielded is disposed in turn, which unsubscribes its callback from
			// the client and clears its handlers.
			foreach (var subscription in _subscriptions.GetConsumingEnumerable())
				await subscription.Value.DisposeAsync();
		}

		/// <summary>
		/// Subscriptions are keyed through MqttTopicFilterEqualityComparer.ByTopic. When that
		/// comparer matches an existing key, the stored subscription is returned with its original
		/// Qos and the new qos is ignored. A null qos goes into the key as the enum default but
		/// reaches the subscription as null.
		/// </summary>
		public IDeliverySubscription			CreateSubscription				(string topic, MqttQualityOfServiceLevel? qos = default)
			=> _subscriptions.GetOrAdd(new MQTTnet.Packets.MqttTopicFilter { Topic = topic, QualityOfServiceLevel = qos ?? default }, _ => new DeliverySubscription(this, topic, qos));

		public async Task<bool>					WaitUntilConnected				(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
		{
			// The wait also ends when the endpoint starts finalizing. The linked source is
			// disposed in the finally block, which releases its registrations on both tokens.
			var combinedCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(Lifetime.Finalizing, cancellationToken);

			try
			{
				return await Context.Client.WaitUntilConnected(timeout, combinedCancellationTokenSource.Token);
			}
			finally
			{
				combinedCancellationTokenSource.Dispose();
			}
		}
		#endregion

		#region Privates

		private readonly EndpointLifetime											_lifetime		= new EndpointLifetime();
		private readonly ConcurrentDictionary<MQTTnet.Packets.MqttTopicFilter, DeliverySubscription>	_subscriptions	= new ConcurrentDictionary<MQTTnet.Packets.MqttTopicFilter, DeliverySubscription>(MqttTopicFilterEqualityComparer.ByTopic);

		#endregion
	}
}
