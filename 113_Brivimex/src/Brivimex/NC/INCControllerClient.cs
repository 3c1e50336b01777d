/*
 * Declares the client-side contract for a remote controller endpoint. It extends IRemoteEndpoint
 * with one read-only typed event subscription per controller condition, each carrying an
 * NCControllerEvent. Callers get an instance from INCControllerClientFactory and attach to
 * whichever properties they need. The interface only exposes subscriptions; the implementation
 * decides which incoming events feed each one.
 */
using Brivimex.Service;

namespace Brivimex.NC
{
    // Client interface for Controller
    public interface INCControllerClient : IRemoteEndpoint
    {
        /// <summary>
        /// Each property below is its own subscription object, so handlers on one property are
        /// separate from handlers on any other.
        /// </summary>
        IDeliverySubscription<NCControllerEvent> FatalError { get; }
        IDeliverySubscription<NCControllerEvent> PoweredOff { get; }
        IDeliverySubscription<NCControllerEvent> PoweredOn { get; }
        IDeliverySubscription<NCControllerEvent> PowerFailure { get; }
        IDeliverySubscription<NCControllerEvent> PowerRestored { get; }
        IDeliverySubscription<NCControllerEvent> SoftReset { get; }
        IDeliverySubscription<NCControllerEvent> HardReset { get; }
        /// <summary>
        /// Online and Offline are named differently from the event types that feed them in the
        /// implementation, which uses Connected and Disconnected.
        /// </summary>
        IDeliverySubscription<NCControllerEvent> Online { get; }
        IDeliverySubscription<NCControllerEvent> Offline { get; }
        IDeliverySubscription<NCControllerEvent> BatteryLow { get; }
        IDeliverySubscription<NCControllerEvent> BatteryRestored { get; }
        IDeliverySubscription<NCControllerEvent> RtcBatteryLow { get; }
        IDeliverySubscription<NCControllerEvent> TamperActivated { get; }
        IDeliverySubscription<NCControllerEvent> TamperRestored { get; }
        IDeliverySubscription<NCControllerEvent> TamperSoundOff { get; }
        IDeliverySubscription<NCControllerEvent> GuardSensorRestored { get; }
        IDeliverySubscription<NCControllerEvent> GuardSensorRupture { get; }
        IDeliverySubscription<NCControllerEvent> GuardSensorShorted { get; }
        IDeliverySubscription<NCControllerEvent> RelayOn { get; }
        IDeliverySubscription<NCControllerEvent> RelayOff { get; }
        IDeliverySubscription<NCControllerEvent> ReaderBreaking { get; }
        IDeliverySubscription<NCControllerEvent> ReaderRestored { get; }
        IDeliverySubscription<NCControllerEvent> CardDbFull { get; }
        IDeliverySubscription<NCControllerEvent> ScheduleDbFull { get; }
        IDeliverySubscription<NCControllerEvent> FastLoadFinished { get; }
        IDeliverySubscription<NCControllerEvent> FastLoadStarted { get; }
    }
}
