/*
 * Gives a service one shared context over its MQTT client: device and service signatures built
 * from the parameters, retained configuration and argument messages read from the service's own
 * addresses, and helpers that fill in missing address parts from the service signature. The
 * constructor hooks the connect and disconnect events, so Principal and Node are filled from the
 * connect result's user properties and cleared again on disconnect. Each read first waits for a
 * connection and then fetches a single retained message. A null delivery becomes a null
 * configuration or an empty argument set.
 */
using MQTTnet.Packets;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Brivimex.Authentication;
using Brivimex.Bus.Mqtt;
using Brivimex.Hive;

namespace Brivimex.Service
{
    internal class ServiceContext : Disposable, IServiceContext
    {
        /// <summary>
        /// ConfigurationGetRaw uses this wait twice, once for the connection and once for the
        /// retained fetch, so a call can take up to about 10 seconds.
        /// </summary>
        public static readonly TimeSpan ConfigurationGetTimeoutDefault = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Applies to the retained arguments fetch only; the connection wait before it is given no
        /// timeout of its own.
        /// </summary>
        public static readonly TimeSpan ArgumentsGetTimeoutDefault = TimeSpan.FromSeconds(5);

        public ServiceContext(
            IServiceProvider serviceProvider,
            IHostApplicationLifetime applicationLifetime,
            IOptions<ServiceParameters> serviceParametersOptions,
            IMqttClient mqttClient,
            ILogger<ServiceContext> logger)
        {
            ServiceProvider = serviceProvider;
            ApplicationLifetime = applicationLifetime;

            Parameters = serviceParametersOptions.Value;
            Client = mqttClient;
            Logger = logger;

            // Both signatures are computed once here from the resolved parameters and stay fixed
            // for the life of the context.
            DeviceSignature = new DeviceSignature("PRS", Parameters.NodeModelNameGet(), Parameters.NodeSerialNumberGet(), Parameters.NodeVersionGet());
            ServiceSignature = Parameters.SignatureGet();

            Client.Connected += OnClientConnected;
            Client.Disconnected += OnClientDisconnected;
        }

        public IServiceProvider ServiceProvider { get; }

        public IHostApplicationLifetime ApplicationLifetime { get; }

        public IMqttClient Client { get; }

        public ILogger Logger { get; }

        public IUserPrincipal? Principal { get; private set; } = default!;

        public ServiceParameters Parameters { get; }

        public DeviceSignature DeviceSignature { get; }

        public EndpointSignature ServiceSignature { get; }

        public NodeInfo? Node { get; private set; } = default!;

        public async Task<MqttDelivery?> ConfigurationGetRaw(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {

            // Returning null when the client does not connect in time lets ConfigurationGet report
            // a missing configuration instead of failing.
            if (!await Client.WaitUntilConnected(timeout ?? ConfigurationGetTimeoutDefault, cancellationToken)) return null!;

            // Configuration is read from the service's args address with the config detail, while
            // ConfigurationEmit publishes to the separate config address.
            var configurationAddress = ServiceSignature.ToEndpointAddress("args").WithDetails("config");
            var result = await Client.RetainedGetSingle(configurationAddress, timeout ?? ConfigurationGetTimeoutDefault, cancellationToken);
            return result;

        }

        public async Task<TConfiguration?> ConfigurationGet<TConfiguration>(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            var configurationRaw = await ConfigurationGetRaw(timeout, cancellationToken);
            // A null delivery from a connect timeout or missing retained message yields a null
            // configuration.
            if (configurationRaw == null) return default;
            return configurationRaw.GetPayload<TConfiguration>();
        }

        public async Task ConfigurationEmit<TConfiguration>(TConfiguration configuration, CancellationToken cancellationToken = default)
        {
            await Client.WaitUntilConnected(default, cancellationToken);
            await Client.Publish(configuration, ServiceSignature.ToEndpointAddress("config"));
        }

        public async Task<MqttDelivery?> ArgumentsGetRaw(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            await Client.WaitUntilConnected(default, cancellationToken);
            return await Client.RetainedGetSingle(ServiceSignature.ToEndpointAddress("args"), timeout ?? ArgumentsGetTimeoutDefault, cancellationToken);
        }

        public async Task<IDictionary<string, JToken>> ArgumentsGet(TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            var argumentsRaw = await ArgumentsGetRaw(timeout, cancellationToken);
            // A missing delivery or a null payload gives an empty dictionary, so callers never get
            // null.
            return (argumentsRaw?.GetPayload<Dictionary<string, JToken>>()) ?? new Dictionary<string, JToken>();
        }

        public async Task<TArgument?> ArgumentGet<TArgument>(string key, TimeSpan? timeout = default, CancellationToken cancellationToken = default)
        {
            var arguments = await ArgumentsGet(timeout, cancellationToken);
            // A timeout also yields an empty set, so an unreachable broker and a missing key both
            // end in this ArgumentException.
            if (!arguments.ContainsKey(key)) throw new ArgumentException($"[{key}] is not present in arguments");
            return arguments[key].FromJson<TArgument>();
        }

        public EndpointSignature EnsureFullyQualified(EndpointSignature value)
        {
            // Only null parts are replaced: a signature with name "x" and no node takes the
            // service's node, namespace and details but keeps "x".
            var (node, @namespace, name, details) = value;
            return new EndpointSignature(node ?? ServiceSignature.Node, @namespace ?? ServiceSignature.Namespace, name ?? ServiceSignature.Name, details ?? ServiceSignature.Details);
        }

        public EndpointAddress EnsureFullyQualified(EndpointAddress value)
        {
            // The signed flag is carried over unchanged; only null node, namespace, name and
            // details come from the service signature.
            var (node, @namespace, name, signed, details) = value;
            return new EndpointAddress(node ?? ServiceSignature.Node, @namespace ?? ServiceSignature.Namespace, name ?? ServiceSignature.Name, signed, details ?? ServiceSignature.Details);
        }

        private Task OnClientConnected(object? sender, MQTTnet.MqttClientConnectedEventArgs arguments)
        {

            // Each value is the first user property with that name, parsed as JSON; when the
            // property is absent the result is null.
            Principal = arguments.ConnectResult?.UserProperties?.Get("prs-user-principal")?.FirstOrDefault()?.Value?.FromJson<UserPrincipal>();
            Node = arguments.ConnectResult?.UserProperties?.Get("prs-node-information").FirstOrDefault()?.Value?.FromJson<NodeInfo>();
            return Task.CompletedTask;
        }

        private Task OnClientDisconnected(object? sender, MQTTnet.MqttClientDisconnectedEventArgs arguments)
        {
            // Clearing both values stops identity data from an earlier connection from being read
            // while disconnected.
            Principal = null;
            Node = null;
            return Task.CompletedTask;
        }
    }
}
