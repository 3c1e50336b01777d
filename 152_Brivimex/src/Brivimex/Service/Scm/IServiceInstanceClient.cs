using Brivimex.Bus.Mqtt;
using Brivimex.Service.Scm.ServiceInstance.States;
using System.Threading.Tasks;

namespace Brivimex.Service.Scm
{
    /// <summary>Defines a client of a service instance.</summary>
    public interface IServiceInstanceClient : IRemoteEndpoint
    {
        /// <see cref="API.Events.StateChangedEvent{TState}"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<API.Events.StateChangedEvent<ServiceInstanceState?>> StateChanged { get; }

        /// <summary>Gets subscription to the receival of the state of the service instance.</summary>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<ServiceInstanceState?> StateReceived { get; }

        /// <summary>Stop the service instance.</summary>
        Task<MqttResult> Stop(RequestParameters parameters = null);
    }
}
