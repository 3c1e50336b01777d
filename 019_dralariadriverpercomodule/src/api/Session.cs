/*
 * Turns one controller connection into a single asynchronous stream of objects: connection-state
 * markers, controller states and events. Start connects, then runs three background loops (events,
 * states and a disconnect watch). All three write into the shared unbounded channel, while Start
 * yields whatever the channel holds. The first loop to end, by completion or fault, closes the
 * channel through TaskAggregate, which ends the read loop. Cleanup then cancels the remaining
 * loops and waits for them before the state and event APIs are disposed.
 */
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.consts;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Channels;

namespace dralaria.driver.perco.module.api
{
    /// <summary>
    /// Сессия подключения к контроллеру
    /// </summary>
    public sealed class Session<T> : ISession<T>
    {
        /// <summary>
        /// Журнал записи событий
        /// </summary>
        private readonly ILogger _logger;

        #region Private Fields

        /// <summary>
        /// Апи контроллера
        /// </summary>
        public IPercoApi Api { get; private set; }

        /// <summary>
        /// Буфер
        /// </summary>
        private Channel<object> _buffer = Channel.CreateUnbounded<object>();

        #endregion

        ///<inheritdoc/> 
        public Session(ILogger<Session<T>> logger, IPercoApi<T> percoApi)
        {
            Api = percoApi;
            _logger = logger;
        }

        ///<inheritdoc/> 
        public async IAsyncEnumerable<object> Start(ConnectionSettings connectionSettings, [EnumeratorCancellation] CancellationToken token)
        {
            // The linked source lets the finally block stop the three loops without cancelling the
            // caller's token.
            using var loopsCts = CancellationTokenSource.CreateLinkedTokenSource(token);
            var waitState = Api.Connect(connectionSettings, token);

            await using (var enumerator = waitState.GetAsyncEnumerator(loopsCts.Token))
            {
                // Only the arrival of a first item from the connect stream counts as connected;
                // the item's bool value is not read. An empty stream ends Start without yielding
                // anything.
                var isOk = await enumerator.MoveNextAsync();
                if (isOk)
                {
                    yield return new ConnectionState()
                    {
                        IsConnected = true
                    };
                }
                else
                {
                    yield break;
                }

                using (var stateApi = await Api.GetStateApi(token))
                using (var eventApi = await Api.GetEventApi(token))
                {
                    var eventsTask = processEvents(eventApi, loopsCts.Token);
                    var statesTask = processStates(stateApi, loopsCts.Token);
                    // The same enumerator is passed on, so its second item is what signals a
                    // disconnect.
                    var disconnectTask = processDisconnect(enumerator, loopsCts.Token);

                    // Completes the buffer as soon as any loop finishes or fails, so the read loop
                    // below ends; the finally there then cancels the other loops.
                    var taskAggregate = TaskAggregate(eventsTask, statesTask, disconnectTask);

                    try
                    {
                        // Reads with the caller's token, not the linked one, so this loop ends
                        // only when the channel is completed or the caller cancels.
                        await foreach (var item in _buffer.Reader.ReadAllAsync(token))
                        {
                            yield return item;
                        }
                    }
                    finally
                    {
                        // This finally also runs when the consumer stops enumerating early, so the
                        // loops are cancelled in that case too.
                        loopsCts.Cancel();

                        // Awaited after the buffer drains so the state and event APIs stay undisposed
                        // until the aggregate and all loops have finished.
                        await taskAggregate;
                        try
                        {
                            // Cancelled loops end with OperationCanceledException, which is
                            // swallowed here along with any other loop failure that TaskAggregate
                            // did not observe.
                            await Task.WhenAll(eventsTask, statesTask, disconnectTask);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Фоновый гарант передачи в буфер ошибок
        /// </summary>
        private async ValueTask TaskAggregate(params Task[] tasks)
        {
            try
            {
                var task = await Task.WhenAny(tasks);
                // Awaiting the finished task rethrows its exception, which WhenAny alone does not
                // do.
                await task;
            }
            catch (Exception e)
            {
                _logger.LogWarning(DriverConsts.LogId, e.Message);
            }

            // Reached after both success and a logged failure, so the reader in Start gets an end
            // to its stream either way.
            _buffer.Writer.Complete();
        }

        /// <summary>
        /// Просессить отключение подключения
        /// </summary>
        private async Task processDisconnect(IAsyncEnumerator<bool> enumerator, CancellationToken token)
        {
            var isOk = await enumerator.MoveNextAsync();

            // A second item means the connection dropped; if the stream just ends, nothing is
            // written, but the loop still completes and so closes the buffer.
            if (isOk)
            {
                await _buffer.Writer.WriteAsync(new ConnectionState() { IsConnected = false }, token);
            }
        }

        /// <summary>
        /// Просессить состояния
        /// </summary>
        private async Task processStates(IStateApi api, CancellationToken token)
        {
            await foreach (var state in api.GetPercoStates(token))
            {
                // States that are not OK are dropped without any delay.
                if (state.IsOK)
                {
                    await _buffer.Writer.WriteAsync(state.Result, token);

                    // Pauses only after a forwarded state, so forwarded states reach the buffer no
                    // more than once per 500 ms.
                    await Task.Delay(500, token);
                }
            }
        }

        /// <summary>
        /// Просессить события
        /// </summary>
        private async Task processEvents(IEventApi api, CancellationToken token)
        {
            await foreach (var item in api.GetEvent(token))
            {
                await _buffer.Writer.WriteAsync(item, token);
            }
        }

        public void Dispose()
        {
            // Disposes only the controller API; the state and event APIs are disposed by the using
            // blocks in Start.
            Api?.Dispose();
        }
    }
}
