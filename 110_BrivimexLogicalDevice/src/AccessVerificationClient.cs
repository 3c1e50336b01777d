/*
 * Wraps the remote access verification endpoint. The constructor builds typed subscriptions for
 * pushed state and for state-change events, and StateGet fetches the current state on demand. The
 * two Verify overloads send a command and unwrap the response payload into results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.LogicalDevice.Commands;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.States;
using Brivimex.Service;

namespace Brivimex.LogicalDevice
{
    internal class AccessVerificationClient : RemoteEndpoint, IAccessVerificationClient
    {
        public AccessVerificationClient(
            IServiceContext context,
            EndpointSignature signature, 
            ILogger<AccessVerificationClient> logger = null) : base(context, signature, "access_verification", logger)
        {
            // Both subscriptions are created once here and exposed as get-only properties, so
            // every caller shares the same two objects for this client.
            StateReceived = States.CreateTypedSubscription<AccessVerificationState>();
            StateChanged = Events.CreateTypedSubscription<AccessVerificationStateChangedEvent>();
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<AccessVerificationAPI>();
        
        public LogicalDeviceType Type => LogicalDeviceType.AccessVerification;

        public IDeliverySubscription<AccessVerificationState> StateReceived { get; }
        
        public IDeliverySubscription<AccessVerificationStateChangedEvent> StateChanged { get; }

        public Task<MqttResult<AccessVerificationState>> StateGet(TimeSpan? timeout = null, CancellationToken cancellationToken = default)
        {
            return StateGetTyped<AccessVerificationState>(timeout, cancellationToken);
        }

        /// <summary>
        /// Batch form: all requests travel in one command, and the returned list is the response's
        /// Items passed through EmptyIfNull.
        /// </summary>
        public Task<MqttResult<IList<AccessVerifyResult>>> Verify(IEnumerable<AccessVerifyRequest> requests, RequestParameters parameters = null)
        {
            var result =
                Command(new AccessVerifyArguments(requests), parameters)
                .AsMqttResult(
                    response => response
                        .GetPayload<AccessVerifyResponse>()
                        .Items
                        .EmptyIfNull());

            return result;
        }

        /// <summary>
        /// The single form reads only the first response item. Enumerable.First throws if Items is
        /// empty, where the batch overload would hand back the empty list as is.
        /// </summary>
        public Task<MqttResult<AccessVerifyResult>> Verify(AccessVerifyRequest request, RequestParameters parameters = null)
        {
            var result =
                Command(new AccessVerifyArguments(request), parameters)
                .AsMqttResult(
                    response =>
                        response
                            .GetPayload<AccessVerifyResponse>()
                            .Items
                            .First());

            return result;
        }
    }
}
