/*
 * Declares a client for plug-and-play notices about access points: arrival, removal and snapshot
 * streams carrying AccessPointSnapshotDto, plus a resync request whose arguments and parameters
 * are both optional.
 */
using System.Threading.Tasks;
using Brivimex.AccessPoint.Dto;
using Brivimex.Bus.Mqtt;
using Brivimex.PnP.Commands;
using Brivimex.PnP.Events;
using Brivimex.Service;

namespace Brivimex.AccessPoint.PnP;

public interface IAccessPointPnPClient : IRemoteEndpoint
{
    IDeliverySubscription<PnPArrivedEvent<AccessPointSnapshotDto>> PnPArrived { get; }
    
    IDeliverySubscription<PnPRemovedEvent<AccessPointSnapshotDto>> PnPRemoved { get; }
    
    IDeliverySubscription<PnPSnapshotEvent<AccessPointSnapshotDto>> PnPSnapshot { get; }

    Task<MqttResult> PnPResync(PnPResyncArguments? arguments = null, RequestParameters? parameters = null);
}
