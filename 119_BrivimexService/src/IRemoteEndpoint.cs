/*
 * Declares the consuming view of another endpoint: its API metadata, subscriptions to its events
 * and states, and queries about its beacon. Each log severity comes as a Raw subscription, which
 * yields untyped deliveries, and as a typed one, which yields MqttLogMessage. Events also come
 * typed as VerbalizedEvent. The beacon can be read once, checked as a yes-or-no value, followed
 * over time through an IBeaconMonitor, or awaited for availability changes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Bus.Mqtt.Logging;

namespace Brivimex.Service
{
   public interface IRemoteEndpoint
   : IEndpoint,
     IDisposable,
     IAsyncDisposable
   {
      IApiEndpointMetadata API { get; }

      IDeliverySubscription Events { get; }
      IDeliverySubscription States { get; }

      IDeliverySubscription<VerbalizedEvent> VerbalizedEvents { get; }

      IDeliverySubscription LogsRaw { get; }
      IDeliverySubscription<MqttLogMessage> Logs { get; }

      IDeliverySubscription LogsTraceRaw { get; }
      IDeliverySubscription<MqttLogMessage> LogsTrace { get; }

      IDeliverySubscription LogsDebugRaw { get; }
      IDeliverySubscription<MqttLogMessage> LogsDebug { get; }

      IDeliverySubscription LogsInformationRaw { get; }
      IDeliverySubscription<MqttLogMessage> LogsInformation { get; }

      IDeliverySubscription LogsWarningRaw { get; }
      IDeliverySubscription<MqttLogMessage> LogsWarning { get; }

      IDeliverySubscription LogsErrorRaw { get; }
      IDeliverySubscription<MqttLogMessage> LogsError { get; }

      IDeliverySubscription LogsCriticalRaw { get; }
      IDeliverySubscription<MqttLogMessage> LogsCritical { get; }

      /// <summary>
      /// BeaconGet returns the beacon delivery itself, while IsBeaconOn answers with a bool, and
      /// both accept an optional timeout and cancellation.
      /// </summary>
      Task<MqttDelivery> BeaconGet(
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default(CancellationToken));

      Task<bool> IsBeaconOn(
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default(CancellationToken));

      Task<IBeaconMonitor> CreateBeaconMonitor();

      Task<bool> WaitUntilAvailable(
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default(CancellationToken));

      Task<bool> WaitUntilUnavailable(
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default(CancellationToken));
   }

}
