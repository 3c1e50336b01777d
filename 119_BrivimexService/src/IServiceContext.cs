/*
 * Declares the shared environment of a running service: the service provider, application
 * lifetime, MQTT client, logger, parameters, device and service signatures, node info and
 * principal. Configuration and arguments can be fetched raw as an MqttDelivery or in decoded form.
 * Configuration comes whole, while arguments come whole or one key at a time, and each fetch takes
 * an optional timeout and cancellation. Configuration can also be emitted, and
 * EnsureFullyQualified takes and returns a signature or address of the same type.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

using Newtonsoft.Json.Linq;

using Brivimex.Authentication;
using Brivimex.Bus.Mqtt;
using Brivimex.Hive;

using IServiceProvider = System.IServiceProvider;

namespace Brivimex.Service
{
   public interface IServiceContext : System.IDisposable
   {
      IServiceProvider ServiceProvider { get; }

      IHostApplicationLifetime ApplicationLifetime { get; }
      IMqttClient Client { get; }
      ILogger Logger { get; }

      ServiceParameters Parameters { get; }
      DeviceSignature DeviceSignature { get; }
      EndpointSignature ServiceSignature { get; }

      NodeInfo Node { get; }
      IUserPrincipal Principal { get; }

      Task<MqttDelivery> ConfigurationGetRaw(
         System.TimeSpan? timeout = null,
         CancellationToken cancellationToken = default(CancellationToken));

      Task<T> ConfigurationGet<T>(
         System.TimeSpan? timeout = null,
         CancellationToken cancellationToken = default(CancellationToken));

      /// <summary>
      /// This ConfigurationEmit takes a CancellationToken instead of the PublishParameters that the
      /// emitter interfaces use.
      /// </summary>
      Task ConfigurationEmit<T>(T configuration, CancellationToken cancellationToken = default);

      Task<MqttDelivery> ArgumentsGetRaw(
         System.TimeSpan? timeout = null,
         CancellationToken cancellationToken = default(CancellationToken));

      /// <summary>
      /// Arguments decode as a dictionary of JSON tokens keyed by string, so converting each value
      /// to a type is left to ArgumentGet&lt;T&gt; or to the caller.
      /// </summary>
      Task<IDictionary<string, JToken>> ArgumentsGet(
         System.TimeSpan? timeout = null,
         CancellationToken cancellationToken = default(CancellationToken));

      Task<T> ArgumentGet<T>(string key,
         System.TimeSpan? timeout = null,
         CancellationToken cancellationToken = default(CancellationToken));

      EndpointSignature EnsureFullyQualified(EndpointSignature value);
      EndpointAddress EnsureFullyQualified(EndpointAddress value);
   }

}
