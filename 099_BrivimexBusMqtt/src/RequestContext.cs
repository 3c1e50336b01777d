/*
 * Tracks one outstanding request until its reply arrives. CorrelatedDeliveryReceived feeds it
 * deliveries: progress messages go to the handlers, and a reply completes the task that
 * WaitForResponse awaits. Each progress message pushes the timeout back.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt.Payload;

namespace Brivimex.Bus.Mqtt;

internal class RequestContext : Disposable
{
    /// <summary>
    /// Internal handlers kept apart from the public ProgressReceived. WaitForResponse adds one for
    /// each wait and removes it in finally.
    /// </summary>
    private Func<MqttResult<RequestProgressPayload>, Task> _progressReceived;

    public RequestContext(MqttMessage request) => Request = request;

    public string ID => Request.Header.ID;
    public MqttMessage Request { get; }
    public MqttDelivery Response { get; private set; }
	readonly TaskCompletionSource<MqttDelivery> _taskCompletionSource = new TaskCompletionSource<MqttDelivery>();
    /// <summary>
    /// Monitor request progress
    /// With this callback you can provide caller with progress messages while wait for response.
    /// Each time a progress message is received the response timeout is extended with the interval since previous message.
    /// </summary>
    public Func<MqttResult<RequestProgressPayload>, Task> ProgressReceived { get; set; }

    public async Task<MqttDelivery> WaitForResponse(TimeSpan timeout, CancellationToken cancellationToken = default)
    {
		// The timeout stops when either the caller's token or this context's disposal token is
		// cancelled.
		using var linkedCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, DisposingCancellationToken);
		// Cancelling the caller's token also cancels the completion source, which ends the wait
		// without the timeout firing.
		using (cancellationToken.Register(() => _taskCompletionSource.TrySetCanceled(cancellationToken)))
        using (var asyncTimeout = AsyncTimeout.StartNew(timeout, linkedCancellationTokenSource.Token))
        {
            var lastActivityTimestamp = DateTime.Now;
            // Passes the gap since the last activity to IncreaseBy. For example, progress at 3 s
            // and then 5 s later adds 3 s and then 5 s.
            Func<MqttResult<RequestProgressPayload>, Task> onProgressReceived = requestProgressPayload =>
            {
                var now = DateTime.Now;
                var delay = now - lastActivityTimestamp;
                lastActivityTimestamp = now;

                asyncTimeout.IncreaseBy(delay);

                return Task.CompletedTask;
            };
            _progressReceived += onProgressReceived;

            try
            {
				// The first of the timeout or the reply to complete decides the outcome. A fault
				// or cancellation from that task is rethrown here.
				await Task.WhenAny(asyncTimeout.Task, _taskCompletionSource.Task).Unwrap();
			}
            finally
            {
                _progressReceived -= onProgressReceived;
            }

            // Yields the stored delivery, or throws if the completion source was cancelled.
            return await _taskCompletionSource.Task;
        }
    }
    
    /// <summary>
    /// Routes a delivery by topic. The progress topic is checked first, then the reply topic, and
    /// any other topic is ignored.
    /// </summary>
    public async Task CorrelatedDeliveryReceived(MqttDelivery delivery)
    {
        // notify on progress
        if (delivery.Topic == Request.Header.ProgressTo)
        {
            // A typed null transform is passed so the result is typed as RequestProgressPayload.
            var progress = delivery.AsMqttResult(Request, default(Func<MqttDelivery, RequestProgressPayload>));
            // The internal timeout-extending handler runs before the public callback.
            if (_progressReceived.IsNotNull()) await _progressReceived(progress);
            if (ProgressReceived.IsNotNull()) await ProgressReceived(progress);
        }
        // handle response
        else if (delivery.Topic == Request.Header.ReplyTo)
        {
            Response = delivery;
            // TrySetResult lets a duplicate reply pass without throwing. It still overwrites
            // Response but cannot change the completed task.
            _taskCompletionSource.TrySetResult(Response);
        }
    }
}
