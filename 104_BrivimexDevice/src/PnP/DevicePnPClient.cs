/*
 * Client for the device plug-and-play endpoint on a chosen node, using the "device_pnp" schema. It
 * subscribes to arrival, removal and snapshot events carrying DeviceSnapshotDto items and sends a
 * resync request. Unlike the other clients, PnPResync returns the untyped result of Command.
 * DevicePnPClientFactory builds it and awaits Initialize.
 */
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.Device.Dto;
using Brivimex.PnP.Commands;
using Brivimex.PnP.Events;
using Brivimex.Service;
using System.Threading.Tasks;

namespace Brivimex.Device.PnP
{
    internal class DevicePnPClient : RemoteEndpoint, IDevicePnPClient
    {
        #region Constructors

        /// <summary>
        /// The node, even null, is applied to the PnP signature with WithNode. The schema string
        /// matches the one DevicePnPEndpoint uses when it emits arrival and removal events.
        /// </summary>
        public DevicePnPClient(IServiceContext context, string node, ILogger<DevicePnPClient> logger = null)
            : base(context, DevicePnPAPI.Signature.WithNode(node), "device_pnp", logger)
        {
            PnPArrived = Events.CreateTypedSubscription<PnPArrivedEvent<DeviceSnapshotDto>>();
            PnPRemoved = Events.CreateTypedSubscription<PnPRemovedEvent<DeviceSnapshotDto>>();
            PnPSnapshot = Events.CreateTypedSubscription<PnPSnapshotEvent<DeviceSnapshotDto>>();
        }

        #endregion

        #region Implementation of IDevicePnPClient

        /// <inheritdoc />
        public IDeliverySubscription<PnPArrivedEvent<DeviceSnapshotDto>> PnPArrived { get; }

        /// <inheritdoc />
        public IDeliverySubscription<PnPRemovedEvent<DeviceSnapshotDto>> PnPRemoved { get; }

        /// <inheritdoc />
        public IDeliverySubscription<PnPSnapshotEvent<DeviceSnapshotDto>> PnPSnapshot { get; }

        /// <inheritdoc />
        public Task<MqttResult> PnPResync(PnPResyncArguments arguments = default, RequestParameters parameters = default) => Command(arguments, parameters);

        #endregion
    }
}
