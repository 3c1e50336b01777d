/*
 * Implements the controller client on top of RemoteEndpoint. The constructor builds every typed
 * subscription from the inherited Events source, and each one is filtered by a single
 * NCControllerEventType name. Every subscription therefore sees only events of that one type,
 * although all of them share one underlying event stream. The API property ties the endpoint to
 * the NCControllerBaseAPI metadata. NCControllerClientFactory constructs instances and awaits
 * Initialize before handing them out, so the subscriptions already exist before initialization
 * runs.
 */
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Service;

using Microsoft.Extensions.Logging;

namespace Brivimex.NC
{
    /// <summary>
    /// Client implementation of the Controller endpoint.
    /// </summary>
    internal class NCControllerClient : RemoteEndpoint, INCControllerClient
    {
        /// <summary>
        /// The logger is optional and may be null; the factory passes whatever the service provider
        /// resolves. The base constructor receives the context, the signature, the fixed string
        /// "nc" and the logger, and it runs before any subscription below is created, so Events
        /// must be usable by then.
        /// </summary>
        public NCControllerClient(IServiceContext context, EndpointSignature signature, ILogger<NCControllerClient>? logger = null)
        : base(context, signature, "nc", logger)
        {
            // Each line follows the same pattern: a new DeliveryHandlerParameters whose
            // InvokationFilter matches one event type by name, passed to
            // Events.CreateTypedSubscription. To add an event, add the enum member, the interface
            // property, the auto-property here and one such line, keeping the property and enum
            // names paired correctly.
            FatalError = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.FatalError)});
            PoweredOff = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.PoweredOff)});
            PoweredOn = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.PoweredOn)});
            PowerFailure = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.PowerFailure)});
            PowerRestored = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.PowerRestored)});
            SoftReset = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.SoftReset)});
            HardReset = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.HardReset)});
            // Online is filtered on NCControllerEventType.Connected, not on a type called Online.
            Online = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.Connected)});
            // Offline is likewise filtered on NCControllerEventType.Disconnected.
            Offline = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.Disconnected)});
            BatteryLow = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.BatteryLow)});
            BatteryRestored = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.BatteryRestored)});
            RtcBatteryLow = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.RtcBatteryLow)});
            TamperActivated = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.TamperActivated)});
            TamperRestored = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.TamperRestored)});
            TamperSoundOff = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.TamperSoundOff)});
            GuardSensorRestored = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.GuardSensorRestored)});
            GuardSensorRupture = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.GuardSensorRupture)});
            GuardSensorShorted = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.GuardSensorShorted)});
            RelayOn = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.RelayOn)});
            RelayOff = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.RelayOff)});
            ReaderBreaking = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.ReaderBreaking)});
            ReaderRestored = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.ReaderRestored)});
            CardDbFull = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.CardDbFull)});
            ScheduleDbFull = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.ScheduleDbFull)});
            FastLoadFinished = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.FastLoadFinished)});
            // Every get-only auto-property must be assigned in this constructor; one left out
            // stays null for the lifetime of the client.
            FastLoadStarted = Events.CreateTypedSubscription<NCControllerEvent>(new DeliveryHandlerParameters<NCControllerEvent> { InvokationFilter = DeliveryInvocationFilter.ByName(NCControllerEventType.FastLoadStarted)});
        }

        /// <summary>
        /// Expression-bodied, so ApiMetadata.FromType is called again on each read of API rather
        /// than stored in a field.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<NCControllerBaseAPI>();


        /// <summary>
        /// These get-only auto-properties satisfy INCControllerClient and are assigned only in the
        /// constructor, so each reference stays fixed for the lifetime of the client.
        /// </summary>
        public IDeliverySubscription<NCControllerEvent> FatalError { get; }
        public IDeliverySubscription<NCControllerEvent> PoweredOff { get; }
        public IDeliverySubscription<NCControllerEvent> PoweredOn { get; }
        public IDeliverySubscription<NCControllerEvent> PowerFailure { get; }
        public IDeliverySubscription<NCControllerEvent> PowerRestored { get; }
        public IDeliverySubscription<NCControllerEvent> SoftReset { get; }
        public IDeliverySubscription<NCControllerEvent> HardReset { get; }
        public IDeliverySubscription<NCControllerEvent> Online { get; }
        public IDeliverySubscription<NCControllerEvent> Offline { get; }
        public IDeliverySubscription<NCControllerEvent> BatteryLow { get; }
        public IDeliverySubscription<NCControllerEvent> BatteryRestored { get; }
        public IDeliverySubscription<NCControllerEvent> RtcBatteryLow { get; }
        public IDeliverySubscription<NCControllerEvent> TamperActivated { get; }
        public IDeliverySubscription<NCControllerEvent> TamperRestored { get; }
        public IDeliverySubscription<NCControllerEvent> TamperSoundOff { get; }
        public IDeliverySubscription<NCControllerEvent> GuardSensorRestored { get; }
        public IDeliverySubscription<NCControllerEvent> GuardSensorRupture { get; }
        public IDeliverySubscription<NCControllerEvent> GuardSensorShorted { get; }
        public IDeliverySubscription<NCControllerEvent> RelayOn { get; }
        public IDeliverySubscription<NCControllerEvent> RelayOff { get; }
        public IDeliverySubscription<NCControllerEvent> ReaderBreaking { get; }
        public IDeliverySubscription<NCControllerEvent> ReaderRestored { get; }
        public IDeliverySubscription<NCControllerEvent> CardDbFull { get; }
        public IDeliverySubscription<NCControllerEvent> ScheduleDbFull { get; }
        public IDeliverySubscription<NCControllerEvent> FastLoadFinished { get; }
        /// <summary>
        /// Last of the subscriptions; the set of names here must match the interface exactly for
        /// the class to compile.
        /// </summary>
        public IDeliverySubscription<NCControllerEvent> FastLoadStarted { get; }
    }
}
