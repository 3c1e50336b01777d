/*
 * Client for the plug-and-play endpoint of access points: it subscribes to arrived, removed and
 * snapshot events that carry AccessPointSnapshotDto items, and it can ask the endpoint to resync.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

using Brivimex.Service;
using Brivimex.PnP.Events;
using Brivimex.PnP.Commands;

using Brivimex.AccessPoint.Dto;

namespace Brivimex.AccessPoint.PnP;

class AccessPointPnPClient : RemoteEndpoint, IAccessPointPnPClient
{
    /// <summary>
    /// The signature is AccessPointPnPAPI.Signature narrowed by WithNode to the node the client was
    /// built for; the factory passes null when no node is given.
    /// </summary>
    public AccessPointPnPClient(IServiceContext context, string node, ILogger<AccessPointPnPClient> logger = null)
        : base(context, AccessPointPnPAPI.Signature.WithNode(node), "access_point_pnp", logger)
    {
        PnPArrived = Events.CreateTypedSubscription<PnPArrivedEvent<AccessPointSnapshotDto>>(null);
        PnPRemoved = Events.CreateTypedSubscription<PnPRemovedEvent<AccessPointSnapshotDto>>(null);
        PnPSnapshot = Events.CreateTypedSubscription<PnPSnapshotEvent<AccessPointSnapshotDto>>(null);
    }

    #region IAccessPointPnPClient Members
    #region Events

    public IDeliverySubscription<PnPArrivedEvent<AccessPointSnapshotDto>> PnPArrived { get; }

    public IDeliverySubscription<PnPRemovedEvent<AccessPointSnapshotDto>> PnPRemoved { get; }

    public IDeliverySubscription<PnPSnapshotEvent<AccessPointSnapshotDto>> PnPSnapshot { get; }

    #endregion

    #region Commands

    /// <summary>
    /// Both arguments default to null, so PnPResync() can be called with no arguments.
    /// </summary>
    public Task<Bus.Mqtt.MqttResult> PnPResync(PnPResyncArguments arguments = null, Bus.Mqtt.RequestParameters parameters = null)
        => Command(arguments, parameters);

    #endregion
    #endregion
}
