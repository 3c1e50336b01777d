/*
 * Contract for the logical-device plug-and-play endpoint, which offers subscriptions for arrived,
 * removed and snapshot events carrying LogicalDeviceSnapshotDto payloads. A PnPResync command
 * takes optional arguments and optional request parameters.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using System.Threading.Tasks;
using Brivimex.LogicalDevice.Dto;
using Brivimex.PnP.Commands;
using Brivimex.PnP.Events;

namespace Brivimex.LogicalDevice.PnP
{
    public interface ILogicalDevicePnPClient: IRemoteEndpoint
    {
        IDeliverySubscription<PnPArrivedEvent<LogicalDeviceSnapshotDto>> PnPArrived { get; }

        IDeliverySubscription<PnPRemovedEvent<LogicalDeviceSnapshotDto>> PnPRemoved { get; }

        IDeliverySubscription<PnPSnapshotEvent<LogicalDeviceSnapshotDto>> PnPSnapshot { get; }

        Task<MqttResult> PnPResync(PnPResyncArguments? arguments = null, RequestParameters? parameters = null);
    }
}
