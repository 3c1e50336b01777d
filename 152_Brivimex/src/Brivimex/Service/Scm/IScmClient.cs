using Brivimex.Bus.Mqtt;
using Brivimex.Service.Scm.Manager.Commands;
using Brivimex.Service.Scm.Manager.Events;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivimex.Service.Scm
{
    /// <summary>Defines a client of the SCM.</summary>
    public interface IScmClient : IRemoteEndpoint
    {
        /// <see cref="Manager.Events.ServicesRegisteredEvent"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<ServicesRegisteredEvent> ServicesRegistered { get; }

        /// <see cref="Manager.Events.ServicesUnregisteredEvent"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<ServicesUnregisteredEvent> ServicesUnregistered { get; }

        /// <see cref="Manager.Events.ServicesModifiedEvent"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<ServicesModifiedEvent> ServicesModified { get; }

        /// <see cref="Manager.Events.ServiceInstanceStartedEvent"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<ServiceInstanceStartedEvent> ServiceInstanceStarted { get; }

        /// <see cref="Manager.Events.ServiceInstanceCrashedEvent"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<ServiceInstanceCrashedEvent> ServiceInstanceCrashed { get; }

        /// <see cref="Manager.Events.ServiceInstanceExitedEvent"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<ServiceInstanceExitedEvent> ServiceInstanceExited { get; }

        /// <see cref="Manager.Events.ServiceInstanceStoppedEvent"/>
        /// <remarks><b>Deliver: </b>Best effort delivery.</remarks>
        IDeliverySubscription<ServiceInstanceStoppedEvent> ServiceInstanceStopped { get; }

        /// <see cref="Manager.Commands.ServicesList"/>
        Task<MqttResult<ServicesListResponse>> ServicesList(ServicesListArguments arguments, RequestParameters parameters = null);

        /// <see cref="Manager.Commands.ServicesGet"/>
        Task<MqttResult<ServicesGetResponse>> ServicesGet(ServicesGetArguments arguments, RequestParameters parameters = null);

        /// <see cref="Manager.Commands.ServicesGetByPackages"/>
        Task<MqttResult<ServicesGetByPackagesResponse>> ServicesGetByPackages(ServicesGetByPackagesArguments arguments, RequestParameters parameters = null);

        /// <see cref="Manager.Commands.ServicesGetByCategories"/>
        Task<MqttResult<ServicesGetByCategoriesResponse>> ServicesGetByCategories(ServicesGetByCategoriesArguments arguments, RequestParameters parameters = null);

        /// <see cref="Manager.Commands.ServicesGetByCorrelationData"/>
        Task<MqttResult<ServicesGetByCorrelationDataResponse>> ServicesGetByCorrelationData(ServicesGetByCorrelationDataArguments arguments, RequestParameters parameters = null);

        /// <see cref="Manager.Commands.ServicesQuery"/>
        Task<MqttResult<ServicesQueryResponse>> ServicesQuery(ServicesQueryArguments arguments, RequestParameters parameters = null);

        /// <see cref="Manager.Commands.PackagesGetRegisterable"/>
        Task<MqttResult<PackagesGetRegisterableResponse>> PackagesGetRegisterable(RequestParameters parameters = null);

        /// <see cref="Manager.Commands.ServicesRegister"/>
        Task<MqttResult<ServicesRegisterResponse>> ServicesRegister(ServicesRegisterArguments arguments, RequestParameters parameters = null);

        /// <see cref="Manager.Commands.ServicesUnregister"/>
        Task<MqttResult<ServicesUnregisterResponse>> ServicesUnregister(ServicesUnregisterArguments arguments, RequestParameters parameters = null);

        /// <see cref="Manager.Commands.ServicesModify"/>
        Task<MqttResult<ServicesModifyResponse>> ServicesModify(ServicesModifyArguments arguments, RequestParameters parameters = null);

        /// <see cref="Manager.Commands.ServicesStart"/>
        Task<MqttResult<ServicesStartResponse>> ServicesStart(ServicesStartArguments arguments, RequestParameters parameters = null);

        /// <see cref="Manager.Commands.ServicesStart"/>
        Task<MqttResult<ServicesStartResponse>> ServicesStart(IEnumerable<string> names, RequestParameters parameters = null);

        /// <see cref="Manager.Commands.ServicesStop"/>
        Task<MqttResult<ServicesStopResponse>> ServicesStop(ServicesStopArguments arguments, RequestParameters parameters = null);

        /// <see cref="Manager.Commands.ServicesStop"/>
        Task<MqttResult<ServicesStopResponse>> ServicesStop(IEnumerable<NameInstance> names, RequestParameters parameters = null);
    }
}
