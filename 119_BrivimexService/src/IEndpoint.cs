/*
 * Declares an addressable MQTT participant that can be disposed synchronously or asynchronously.
 * It is identified by a signature and schema and bound to a service context, a lifetime and a
 * logger. It exposes fixed addresses for commands, events, states, information and logs at each
 * severity, along with settable correlation data, an Initialize step, and a factory for topic
 * subscriptions with an optional QoS level.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

using MQTTnet.Protocol;

namespace Brivimex.Service
{
   public interface IEndpoint : IDisposable, IAsyncDisposable
   {
      // basic
      EndpointSignature Signature { get; }
      string Schema { get; }
      IServiceContext Context { get; }
      IEndpointLifetime Lifetime { get; }
      ILogger Logger { get; }

      EndpointAddress CommandsAddress { get; }

      EndpointAddress EventsAddress { get; }
      EndpointAddress StatesAddress { get; }
      EndpointAddress InformationAddress { get; }

      EndpointAddress LogsAddress { get; }
      EndpointAddress LogsTraceAddress { get; }
      EndpointAddress LogsDebugAddress { get; }
      EndpointAddress LogsInformationAddress { get; }
      EndpointAddress LogsWarningAddress { get; }
      EndpointAddress LogsErrorAddress { get; }
      EndpointAddress LogsCriticalAddress { get; }

      object CorrelationData { get; set; }

      Task Initialize();

      IDeliverySubscription CreateSubscription(string topic, MqttQualityOfServiceLevel? qos = default);
   }

}
