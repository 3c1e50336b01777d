/*
 * Contract for an access-verification logical device client, which offers typed subscriptions for
 * pushed state and state-change events and an on-demand state query. It also has two Verify
 * overloads, one for a single request and one for a batch, and each returns its result wrapped in
 * an MqttResult.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.States;

namespace Brivimex.LogicalDevice
{
    public interface IAccessVerificationClient: ILogicalDeviceClient
    {
        IDeliverySubscription<AccessVerificationState> StateReceived { get; }

        IDeliverySubscription<AccessVerificationStateChangedEvent> StateChanged { get; }

        /// <summary>
        /// The timeout and cancellation token are both optional, so a caller can ask for the state
        /// with no arguments.
        /// </summary>
        Task<MqttResult<AccessVerificationState>> StateGet(
            TimeSpan? timeout = null,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Send access verification request.
        /// </summary>
        Task<MqttResult<IList<AccessVerifyResult>>> Verify(IEnumerable<AccessVerifyRequest> requests, RequestParameters? parameters = null);

        /// <summary>
        /// Send access verification request.
        /// </summary>
        Task<MqttResult<AccessVerifyResult>> Verify(AccessVerifyRequest request, RequestParameters? parameters = null);
    }
}
