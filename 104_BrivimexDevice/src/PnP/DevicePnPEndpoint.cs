/*
 * Local side of the device plug-and-play API. It publishes arrival and removal events for device
 * snapshots under the "device_pnp" schema. The single-item overloads wrap the item in a
 * one-element array and delegate to the collection overloads.
 */
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.Device.Dto;
using Brivimex.PnP.Events;
using Brivimex.Service;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivimex.Device.PnP
{
    public class DevicePnPEndpoint : LocalEndpoint
    {
        /// <summary>
        /// Unlike the client, this endpoint applies no node to the signature.
        /// </summary>
        public DevicePnPEndpoint(IServiceContext context, ILogger<DevicePnPEndpoint> logger = null)
            : base(context, DevicePnPAPI.Signature, "device_pnp", logger)
        {
            // Event publications from this endpoint are given medium priority.
            OperationPriorities["event"] = MqttMessagePriorityType.Medium;
        }

        public Task ArrivedEmit(IEnumerable<DeviceSnapshotDto> items, PublishParameters parameters = default) => EventEmit(PnPEvent.CreateArrived(items), parameters);

        public Task ArrivedEmit(DeviceSnapshotDto item, PublishParameters parameters = default) => ArrivedEmit(new[] { item }, parameters);

        public Task RemovedEmit(IEnumerable<DeviceSnapshotDto> items, PublishParameters parameters = default) => EventEmit(PnPEvent.CreateRemoved(items), parameters);

        public Task RemovedEmit(DeviceSnapshotDto item, PublishParameters parameters = default) => RemovedEmit(new[] { item }, parameters);
    }
}
