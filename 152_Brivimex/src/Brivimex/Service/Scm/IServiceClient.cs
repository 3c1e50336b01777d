using Brivimex.Bus.Mqtt;
using Brivimex.Service.Scm.Service.Commands;
using Brivimex.Service.Scm.Service.Events;
using System.Threading.Tasks;

namespace Brivimex.Service.Scm
{
    /// <summary>Defines a client of a service.</summary>
    public interface IServiceClient : IRemoteEndpoint
    {
        /// <see cref="Service.Events.ModifiedEvent"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<ModifiedEvent> Modified { get; }

        /// <see cref="Service.Events.InstanceStartedEvent"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<InstanceStartedEvent> InstanceStarted { get; }

        /// <see cref="Service.Events.InstanceCrashedEvent"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<InstanceCrashedEvent> InstanceCrashed { get; }

        /// <see cref="Service.Events.InstanceExitedEvent"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<InstanceExitedEvent> InstanceExited { get; }

        /// <see cref="Service.Events.InstanceStoppedEvent"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<InstanceStoppedEvent> InstanceStopped { get; }

        /// <see cref="Service.Commands.Get"/>
        Task<MqttResult<GetResponse>> Get(RequestParameters parameters = null);

        /// <see cref="Service.Commands.InstancesGet"/>
        Task<MqttResult<InstancesGetResponse>> InstancesGet(RequestParameters parameters = null);

        /// <see cref="Service.Commands.Modify"/>
        Task<MqttResult<ModifyResponse>> Modify(ModifyArguments arguments, RequestParameters parameters = null);

        /// <see cref="Service.Commands.Start"/>
        Task<MqttResult<StartResponse>> Start(StartArguments arguments = null, RequestParameters parameters = null);

        /// <see cref="Service.Commands.Stop"/>
        Task<MqttResult<StopResponse>> Stop(StopArguments arguments = null, RequestParameters parameters = null);
    }
}
