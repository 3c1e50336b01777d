/*
 * Plug-and-play client for logical devices, built on RemoteEndpoint. Unlike the device clients, it
 * derives its endpoint signature from LogicalDevicePnPAPI.Signature with the given node applied,
 * and does not take a signature from the caller. The constructor creates the three typed event
 * subscriptions. PnPResync forwards its arguments to the inherited Command helper.
 */
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.PnP.Commands;
using Brivimex.LogicalDevice.Dto;
using Brivimex.PnP.Events;
using Brivimex.Service;
using System.Threading.Tasks;
using Brivimex.API.Metadata;

namespace Brivimex.LogicalDevice.PnP
{
    internal class LogicalDevicePnPClient:
        RemoteEndpoint,
        ILogicalDevicePnPClient
    {
        /// <summary>
        /// The node may be null. It is handed to WithNode unchanged, and "logical_device_pnp" is
        /// the string passed to the base class.
        /// </summary>
        public LogicalDevicePnPClient(IServiceContext context, string? node, ILogger<LogicalDevicePnPClient>? logger = null)
            : base(context, LogicalDevicePnPAPI.Signature.WithNode(node), "logical_device_pnp", logger)
        {
            PnPArrived = Events.CreateTypedSubscription<PnPArrivedEvent<LogicalDeviceSnapshotDto>>();
            PnPRemoved = Events.CreateTypedSubscription<PnPRemovedEvent<LogicalDeviceSnapshotDto>>();
            PnPSnapshot = Events.CreateTypedSubscription<PnPSnapshotEvent<LogicalDeviceSnapshotDto>>();
        }

        public IDeliverySubscription<PnPArrivedEvent<LogicalDeviceSnapshotDto>> PnPArrived { get; }
        public IDeliverySubscription<PnPRemovedEvent<LogicalDeviceSnapshotDto>> PnPRemoved { get; }
        public IDeliverySubscription<PnPSnapshotEvent<LogicalDeviceSnapshotDto>> PnPSnapshot { get; }

        /// <summary>
        /// The default arguments of null are passed to Command as they are, with no substitution.
        /// </summary>
        public Task<MqttResult> PnPResync(PnPResyncArguments? arguments = null, RequestParameters? parameters = null)
            => Command(arguments, parameters);
    }
}
