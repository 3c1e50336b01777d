/*
 * Wraps a dedicated generic host and gives callers its MQTT connection, service context, service
 * provider and client collection. Connect starts the MQTT client and waits for the broker's first
 * connect acknowledgement. It copies the node description sent with that acknowledgement into the
 * host's ServiceParameters options, and only then returns. Disposing the client disposes the host,
 * so none of the host's services may be used afterwards.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using MqttClientConnectedEventArgs = MQTTnet.MqttClientConnectedEventArgs;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using System;
using System.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

namespace Brivimex.Client
{
	internal class BrivimexClient : Disposable, IBrivimexClient
	{
		private readonly IHost _host;
		private readonly ILogger _logger;
		public BrivimexClient(IHost host, ILogger<BrivimexClient> logger = null)
		{
			_host = host;
			_logger = logger;

            Clients = new BrivimexClients(_host.Services, null);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The host belongs to this instance, so disposing it releases its service provider
                // and the singletons that provider created, including the MQTT client.
                _host.Dispose();
            }

            base.Dispose(disposing);
        }

        public IServiceContext Context => _host.Services.GetRequiredService<IServiceContext>();

		public bool IsConnected => _host.Services.GetRequiredService<IMqttClient>().IsConnected;

		public async Task Connect(TimeSpan? timeout = null, CancellationToken cancellationToken = default)
		{
			var mqttClient = _host.Services.GetRequiredService<IMqttClient>();
			var completionSource = new TaskCompletionSource<object>();
			AsyncEventHandler<MqttClientConnectedEventArgs> handler = null;
			// The handler detaches itself first, so only the first connection fills the parameters
			// and completes the source.
			handler = async (sender, arguments) =>
			{
				mqttClient.Connected -= handler;
				try
				{
				var user = arguments.ConnectResult.UserProperties.Get("prs-user-principal").FirstOrDefault()?.Value.FromJson<Authentication.UserPrincipal>();
				// If the broker sends no node-information property, node is null and the next line
				// throws. The catch turns that into a faulted task, so Connect throws instead of
				// returning.
				var node = arguments.ConnectResult.UserProperties.Get("prs-node-information").FirstOrDefault()?.Value.FromJson<Hive.NodeInfo>();

                // This writes into the options instance the container holds, so later readers of
                // IOptions<ServiceParameters> see the connected node's values.
                var parameters = _host.Services.GetRequiredService<Microsoft.Extensions.Options.IOptions<ServiceParameters>>().Value;
                parameters.BRIVIMEX_NODE_NAME = node.Name;
                parameters.BRIVIMEX_NODE_ID = node.ID.ToString();
                parameters.BRIVIMEX_NODE_SERIAL_NUMBER = node.SerialNumber;
                parameters.BRIVIMEX_NODE_TYPE = node.Type.ToSerializationString();
                parameters.BRIVIMEX_NODE_VERSION = node.Version.ToString();
                parameters.BRIVIMEX_NODE_CATEGORIES = node.Categories?.Select(category => category.Key).ToList();
                parameters.BRIVIMEX_NODE_MODEL_NAME = node.ModelName;
                parameters.BRIVIMEX_NODE_MODEL_DESCRIPTION = (string)node.ModelDescription;
                parameters.BRIVIMEX_NODE_MODEL_URL = node.ModelUrl;
                parameters.BRIVIMEX_NODE_MANUFACTURED = node.Manufactured.HasValue ? node.Manufactured.Value.ToISO8601String() : null;
                completionSource.TrySetResult(null);
				}
				catch (Exception exception)
				{
					completionSource.TrySetException(exception);
				}
			};
			mqttClient.Connected += handler;
			mqttClient.StartMaintainingConnection();
			await mqttClient.WaitUntilConnected(timeout, cancellationToken);

            // Awaiting the source makes Connect return only after the handler has filled the
            // parameters, and it rethrows any exception the handler caught.
            await completionSource.Task;

            await Delay.Wait(TimeSpan.FromSeconds(3));
        }

        public IServiceProvider Services => _host.Services;

        public IBrivimexClients Clients { get; }
    }
}
