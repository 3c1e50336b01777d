/*
 * Local side of the access point PnP API: it publishes arrived and removed events for snapshot
 * DTOs, and its single-item overloads wrap the item in a one-element array.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

using Microsoft.Extensions.Logging;

using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.PnP.Events;

using Brivimex.AccessPoint.Dto;

namespace Brivimex.AccessPoint.PnP;

public class AccessPointPnPEndpoint : LocalEndpoint
{
    public AccessPointPnPEndpoint(IServiceContext context, ILogger<AccessPointPnPEndpoint> logger = null)
        : base(context, AccessPointPnPAPI.Signature, "access_point_pnp", logger)
    {
        // Sets the priority of the event operation to Highest, so the PnP events this endpoint
        // emits are marked with that priority.
        OperationPriorities["event"] = MqttMessagePriorityType.Highest;
    }

    public Task ArrivedEmit(IEnumerable<AccessPointSnapshotDto> items, PublishParameters parameters = null)
        => this.EventEmit(PnPEvent.CreateArrived(items), parameters);

    /// <summary>
    /// Wrapping the item keeps a single path through EventEmit, and the event is built from the
    /// array rather than from the bare item.
    /// </summary>
    public Task ArrivedEmit(AccessPointSnapshotDto item, PublishParameters parameters = null)
        => ArrivedEmit(new AccessPointSnapshotDto[] { item }, parameters);

    public Task RemovedEmit(IEnumerable<AccessPointSnapshotDto> items, PublishParameters parameters = null)
        => this.EventEmit(PnPEvent.CreateRemoved(items), parameters);

    public Task RemovedEmit(AccessPointSnapshotDto item, PublishParameters parameters = null)
        => RemovedEmit(new AccessPointSnapshotDto[] { item }, parameters);
}
