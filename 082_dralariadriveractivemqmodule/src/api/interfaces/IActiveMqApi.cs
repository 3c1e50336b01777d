using dralaria.driver.activemq.module.models;

namespace dralaria.driver.activemq.module.api.interfaces;

/// <summary>
/// A STOMP session with the broker: connect, subscribe to the alarm topic, read its messages.
/// </summary>
public interface IActiveMqApi : IDisposable
{
    ValueTask<ApiResult> ConnectAsync(CancellationToken token);

    ValueTask SubscribeAsync(CancellationToken token);

    /// <summary>
    /// Each MESSAGE frame of the subscription; a body that is no alarm gives the default message.
    /// </summary>
    IAsyncEnumerable<AlarmMessage> GetEvents(CancellationToken token);
}
