/*
 * Sends ONVIF event-service requests: it reads event properties and capabilities, creates push or
 * pull-point subscriptions, pulls messages, renews subscriptions and unsubscribes. Unlike the
 * device proxy it holds no address. Every call takes the target address and the camera time, and
 * OnvifHttpClient uses both when it builds the SOAP message. The methods keep no subscription
 * state, so the caller must track the address of each subscription it creates and pass it to the
 * pull, renew and close calls.
 */
using Onvif.Services;
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.lib.onvif.Implements
{ 
	public class EventsClientProxy
    {
        /// <summary>
        /// The client is supplied from outside and holds the credentials and the connection. This
        /// class neither creates nor disposes it.
        /// </summary>
        private readonly OnvifHttpClient _httpClient;
        public EventsClientProxy(OnvifHttpClient client)
        {
            _httpClient = client;
        }
        public Task<GetEventPropertiesResponse> GetEventProperties(string eventsXAddr, DateTime cameraTime, CancellationToken token = default(CancellationToken))
        {
            MethodInfo getCmd = SymbolExtensions.GetMethodInfo<EventPortType, GetEventPropertiesResponse>(evntPort => evntPort.GetEventProperties(null));
            GetEventPropertiesRequest arg = new GetEventPropertiesRequest();
            return _httpClient.PostCommand<GetEventPropertiesResponse>(getCmd, arg, eventsXAddr, cameraTime, token);
        }

        public Task<GetServiceCapabilitiesResponse1> GetEventServiceCapabilities(string eventsXAddr, DateTime cameraTime, CancellationToken token = default(CancellationToken))
        {
            MethodInfo getCmd = SymbolExtensions.GetMethodInfo<EventPortType, GetServiceCapabilitiesResponse1>(evntPort => evntPort.GetServiceCapabilities(null));
            GetServiceCapabilitiesRequest1 arg = new GetServiceCapabilitiesRequest1();
            return _httpClient.PostCommand<GetServiceCapabilitiesResponse1>(getCmd, arg, eventsXAddr, cameraTime, token);
        }

        /// <summary>
        /// Push subscription: the device is asked to send notifications to listenUri until
        /// terminationTime. terminationTime is a string and is passed through unchanged.
        /// </summary>
        public Task<SubscribeResponse> CreateNotifySubscription(string xAddrEvents, string listenUri, string terminationTime, DateTime cameraTime, CancellationToken token = default(CancellationToken))
        {
            // The operation is taken from NotificationProducer.Subscribe, whose return type here
            // is SubscribeResponse1, while the reply is read as SubscribeResponse.
            var getCmd = SymbolExtensions.GetMethodInfo<NotificationProducer, SubscribeResponse1>(producer => producer.Subscribe(null));
            var arg = new Subscribe
            {
                InitialTerminationTime = terminationTime,
                ConsumerReference = new EndpointReferenceType { Address = new AttributedURIType { Value = listenUri } }
            };
            return _httpClient.PostCommand<SubscribeResponse>(getCmd, arg, xAddrEvents, cameraTime, token);
        }

        public Task<CreatePullPointSubscriptionResponse> CreatePullPointSubscription(string xAddrEvents, string terminationTime, DateTime cameraTime, CancellationToken token = default(CancellationToken))
        {
            MethodInfo getCmd = SymbolExtensions.GetMethodInfo<EventPortType, CreatePullPointSubscriptionResponse>(evntPort => evntPort.CreatePullPointSubscription(null));
            // Only the termination time is set; the other three constructor arguments are null.
            CreatePullPointSubscriptionRequest arg = new CreatePullPointSubscriptionRequest(null, terminationTime, null, null);
            return _httpClient.PostCommand<CreatePullPointSubscriptionResponse>(getCmd, arg, xAddrEvents, cameraTime, token);
        }

        public Task<UnsubscribeResponse> ClosePullPointSubscription(string xAddrEvents, DateTime cameraTime, CancellationToken token = default(CancellationToken))
        {
            // No members of the request body are set, so the address passed in is the only thing
            // that selects which subscription ends.
            MethodInfo getCmd = SymbolExtensions.GetMethodInfo<SubscriptionManager, UnsubscribeResponse1>(subscrManager => subscrManager.Unsubscribe(null));
            Unsubscribe arg = new Unsubscribe();
            return _httpClient.PostCommand<UnsubscribeResponse>(getCmd, arg, xAddrEvents, cameraTime, token);
        }

        public Task<PullMessagesResponse> PullMessageRequest(string xAddrEvents, string timeout, DateTime cameraTime, CancellationToken token = default(CancellationToken))
        {
            MethodInfo getCmd = SymbolExtensions.GetMethodInfo<PullPointSubscription, PullMessagesResponse>(subscription => subscription.PullMessages(null));
            // The timeout string is passed as given, followed by the fixed 1024 and null as the
            // remaining arguments.
            PullMessagesRequest arg = new PullMessagesRequest(timeout,1024, null);
            return _httpClient.PostCommand<PullMessagesResponse>(getCmd, arg, xAddrEvents, cameraTime, token);
        }
		
        public Task<RenewResponse> PullRenewRequest(string xAddrEvents, string terminationTime, DateTime cameraTime, CancellationToken token = default(CancellationToken))
        {
            MethodInfo getCmd = SymbolExtensions.GetMethodInfo<SubscriptionManager, RenewResponse1>(subscription => subscription.Renew(null));
            // The new termination time is sent exactly as the caller wrote it; no format is
            // checked here.
            Renew arg = new Renew {TerminationTime = terminationTime};
            return _httpClient.PostCommand<RenewResponse>(getCmd, arg, xAddrEvents, cameraTime, token );
        }
    }
}
