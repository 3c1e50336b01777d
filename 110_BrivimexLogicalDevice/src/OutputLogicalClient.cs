/*
 * Logical output client built on RemoteEndpoint, with "output_logical" as the string passed to the
 * base class. Each command builds an OutputLogicalOnArguments or an OutputLogicalOffArguments from
 * two values: a duration, which is null for the plain command and set for the Temporary one, and
 * the caller's waitIncomplete flag, which is passed through unchanged. The result goes to the
 * inherited Command helper.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.LogicalDevice.Commands;
using Brivimex.LogicalDevice.Events;
using Brivimex.LogicalDevice.States;

namespace Brivimex.LogicalDevice
{
    internal class OutputLogicalClient : RemoteEndpoint, IOutputLogicalClient
    {
        public OutputLogicalClient(IServiceContext context, EndpointSignature signature, ILogger<OutputLogicalClient>? logger = null)
            : base(context, signature, "output_logical", logger)
        {
            StateReceived = States.CreateTypedSubscription<OutputLogicalState>();
            StateChanged = Events.CreateTypedSubscription<OutputLogicalStateChangedEvent>();
        }

        public override IApiEndpointMetadata API => ApiMetadata.FromType<OutputLogicalAPI>();

        public LogicalDeviceType Type => LogicalDeviceType.OutputLogical;

        public IDeliverySubscription<OutputLogicalState> StateReceived { get; }

        public IDeliverySubscription<OutputLogicalStateChangedEvent> StateChanged { get; }

        public Task<MqttResult<OutputLogicalState>> StateGet(TimeSpan? timeout = null, CancellationToken cancellationToken = default)
            => StateGetTyped<OutputLogicalState>(timeout, cancellationToken);

        /// <summary>
        /// Both constructor slots are filled on every call. Here the duration is null, and the flag
        /// keeps its default of false unless the caller sets it.
        /// </summary>
        public Task<MqttResult> On(bool waitIncomplete = false, RequestParameters? parameters = null)
            => Command(new OutputLogicalOnArguments(null, waitIncomplete), parameters);

        public Task<MqttResult> OnTemporary(TimeSpan duration, bool waitIncomplete = false, RequestParameters? parameters = null)
            => Command(new OutputLogicalOnArguments(duration, waitIncomplete), parameters);

        public Task<MqttResult> Off(bool waitIncomplete = false, RequestParameters? parameters = null)
            => Command(new OutputLogicalOffArguments(null, waitIncomplete), parameters);

        /// <summary>
        /// For example, OffTemporary(5s, true) sends OutputLogicalOffArguments(5s, true), while
        /// Off() sends OutputLogicalOffArguments(null, false).
        /// </summary>
        public Task<MqttResult> OffTemporary(TimeSpan duration, bool waitIncomplete = false, RequestParameters? parameters = null)
            => Command(new OutputLogicalOffArguments(duration, waitIncomplete), parameters);
    }
}
