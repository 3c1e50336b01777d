/*
 * Contract for the device plug-and-play client: subscriptions to device arrival, removal and
 * snapshot events, and a resync request whose result has no typed response.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Device.Dto;
using Brivimex.PnP.Commands;
using Brivimex.PnP.Events;
using Brivimex.Service;
using System.Threading.Tasks;

namespace Brivimex.Device.PnP
{
    public interface IDevicePnPClient : IRemoteEndpoint
    {
        IDeliverySubscription<PnPArrivedEvent<DeviceSnapshotDto>> PnPArrived { get; }

        IDeliverySubscription<PnPRemovedEvent<DeviceSnapshotDto>> PnPRemoved { get; }

        IDeliverySubscription<PnPSnapshotEvent<DeviceSnapshotDto>> PnPSnapshot { get; }

        Task<MqttResult> PnPResync(PnPResyncArguments arguments = default, RequestParameters parameters = default);
    }
}
