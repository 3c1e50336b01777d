/*
 * Keeps one TCP session to a remote peer alive and carries SphinxPacket traffic over it. Restart
 * chains a runAsync loop after the previous run. That loop connects, wraps the stream in a
 * Connection, then races workAsync, watchConnectionAsync and cancellation; the first to end closes
 * the session, and after a failure the loop waits a second and reconnects. RequestAsync and
 * RequestManyAsync register a TaskCompletionSource per transaction id in _requests, then wait
 * either for that entry or for the Connection's Task to end. workAsync parses incoming bytes, and
 * processIncomingPacket's pool workers complete matching entries or raise OnDataReceived for the
 * rest, while OnChangeConnectState reports session changes.
 */
using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using DRAREREX.Misc;
using System.Collections.Generic;
using System.Threading;
using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;
using dralaria.boilerplate.common;

namespace RunModule
{
    namespace Connection
    {
        /// <summary>
        /// Объект содержащий буферизированный сетевой поток и задачу уничтожения объекта
        /// </summary>
        class Connection : IDisposable
        {
            /// <summary>
            /// Owned by this object: it is disposed on Dispose, or at once in the constructor when
            /// it cannot both read and write.
            /// </summary>
            private readonly Stream _stream;
            /// <summary>
            /// Its task stays pending while the connection is usable. It ends with true on Dispose,
            /// with false when the stream was rejected at construction, or with the first read or
            /// write exception; only the first outcome sticks, since later calls use TrySet.
            /// </summary>
            private readonly TaskCompletionSource<bool> _alive;

            /// <summary>
            /// Признак активного состояния объекта
            /// </summary>
            internal bool IsAlive { get { return !_alive.Task.IsCompleted; } }

            /// <summary>
            /// Задача выполняющаяся до момента уничтожения объекта
            /// </summary>
            internal Task Task { get { return _alive.Task; } }

            /// <summary>
            /// Конструктор объекта соединения
            /// </summary>
            /// <param name="stream">Сетевой поток</param>
            internal Connection(Stream stream)
            {
                if (stream == null)
                { throw new ArgumentNullException("stream"); }

                _stream = stream;

                _alive = new TaskCompletionSource<bool>();

                // A stream missing either direction is disposed straight away and the object
                // starts dead: IsAlive is false and Task is already complete.
                if (!_stream.CanRead || !_stream.CanWrite)
                {
                    _stream.Dispose();
                    _alive.SetResult(false);
                }
            }

            /// <summary>
            /// Запись блока данных в сетевой поток
            /// </summary>
            /// <param name="buffer">Блок данных</param>
            internal async Task WriteAsync(byte[] buffer)
            {
                try
                {
                    await _stream.WriteAsync(buffer, 0, buffer.Length);
                }
                catch (Exception e)
                {
                    // The failure ends the connection's task, so waiters in Transport learn of the
                    // loss, and the exception still reaches the caller.
                    _alive.TrySetException(e);
                    throw;
                }
            }

            /// <summary>
            /// Чтение данных из сетевого потока, с последующей проверкой соединения
            /// </summary>
            /// <param name="buffer">Блок для записи данных</param>
            internal async Task<Int32> ReadAsync(byte[] buffer)
            {
                try
                {
                    var result = await _stream.ReadAsync(buffer, 0, buffer.Length);
                    // A zero-byte read means the peer closed the stream; turning it into an
                    // exception makes it end the task like any other failure.
                    if (result == 0)
                        throw new EndOfStreamException();

                    return result;
                }
                catch (Exception e)
                {
                    _alive.TrySetException(e);
                    throw;
                }
            }

            /// <summary>
            /// Уничтожение объекта соединения
            /// </summary>
            /// <param name="disposing">Признак вызова уничтожения через интерфейс IDisposable</param>
            public void Dispose(bool disposing)
            {
                // Acts only while still alive, so a second call does nothing, and a connection
                // already ended by an exception keeps its task faulted.
                if (IsAlive && disposing)
                {
                    _stream.Dispose();
                    _alive.TrySetResult(true);
                }
            }

            /// <summary>
            /// Уничтожение объекта соединения
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }

    namespace Connection
    {
        /// <summary>
        /// Определение исключения в результате обработки полученных данных
        /// </summary>
        class ReceivedException : Exception
        {
            /// <summary>
            /// Строка с подробной диагностической информацией
            /// </summary>
            internal string Param { get; private set; }

            /// <summary>
            /// Блок полученных данных, вызвавший исключение
            /// </summary>
            internal System.Collections.ObjectModel.ReadOnlyCollection<byte> DeviceData { get; private set; }

            /// <summary>
            /// Конструктор объекта исключения
            /// </summary>
            /// <param name="param">Строка с подробной диагностической информацией</param>
            /// <param name="workedData">Блок полученных данных, вызвавший исключение</param>
            internal ReceivedException(string param, IList<byte> workedData = null)
            {
                Param = param;
                // Without data, DeviceData stays null. With data, it is a read-only view over the
                // given list, not a copy, so later changes to that list show through.
                if (workedData != null)
                {
                    DeviceData = new System.Collections.ObjectModel.ReadOnlyCollection<byte>(workedData);
                }
            }
        }
    }

    namespace Connection
    {
        /// <summary>
        /// Объект управления сетевого подключения
        /// </summary>
        class Transport
        {
            /// <summary>
            /// Raised from the run loop with the new TransportState and a text such as the endpoint
            /// or an error message.
            /// </summary>
            internal event EventHandler<TransportStateArgs> OnChangeConnectState;
            /// <summary>
            /// Raised on pool worker threads for packets whose transaction id has no pending
            /// request, so handlers may run concurrently.
            /// </summary>
            internal event EventHandler<PacketReceivedArgs> OnDataReceived;

            /// <summary>
            /// Upper bound on concurrent packet workers in processIncomingPacket.
            /// </summary>
            private static readonly Int32 PROCESSOR_COUNT = Environment.ProcessorCount;

            /// <summary>
            /// A cancelled source means no run is active; Restart starts a new run only in that
            /// case.
            /// </summary>
            private CancellationTokenSource _runCts;
            /// <summary>
            /// Tail of the chain of runs; each Restart appends the next run after the previous one
            /// ends.
            /// </summary>
            private Task _runTask;

            /// <summary>
            /// Pending replies keyed by transaction id. Entries live only for the duration of one
            /// RequestAsync or RequestManyAsync call.
            /// </summary>
            private readonly ConcurrentDictionary<Int32, TaskCompletionSource<SphinxPacket>> _requests;
            /// <summary>
            /// Parsed packets waiting for dispatch, drained by workers; _parallelCount counts the
            /// running workers.
            /// </summary>
            private readonly ConcurrentQueue<SphinxPacket> _incomingQueue;
            private Int32 _parallelCount;

            //Сетевой подключение
            private Connection _activeConnection;

            //Время последней активности подключения
            private DateTime _lastActivityTime;

            /// <summary>
            /// Last transaction id handed out; it starts at 0, so the first id is 1.
            /// </summary>
            private Int32 _nextTransaction;
            /// <summary>
            /// Reset to false on each Restart and set by SetAuthorized.
            /// </summary>
            private Boolean _isAuthorized;

            private readonly ILogger _logger;

            /// <summary>
            /// Состояния транспорта
            /// </summary>
            internal TransportState State { get; private set; }

            /// <summary>
            /// Конструктор объект управления транспортом
            /// </summary>
            internal Transport(ILogger logger)
            {
                (_runCts = new CancellationTokenSource()).Cancel();
                // The token source above is created already cancelled and the run task already
                // complete, so the first Restart passes its guard and starts at once.
                _runTask = Task.FromResult<Boolean>(true);
                _requests = new ConcurrentDictionary<Int32, TaskCompletionSource<SphinxPacket>>();
                _incomingQueue = new ConcurrentQueue<SphinxPacket>();
                _logger = logger;
            }

            /// <summary>
            /// Асихронная отправка данных в сеть
            /// </summary>
            /// <param name="data">Данные для отправки</param>
            internal async Task SendAsync(ISerializable<IEnumerable<byte>> data)
            {
                // Errors are logged and swallowed, so callers never see a failed send. With no
                // live connection, the data is dropped after a warning.
                try
                {
                    var connection = _activeConnection;
                    if (connection == null || !_activeConnection.IsAlive)
                    {
                        _logger.LogWarning(Consts.LOG_ID, "sphinxdbg: SendData: No Connection");
                        return;
                    }

                    // Built without a transaction id, unlike RequestAsync, and nothing here waits
                    // for a reply.
                    var packet = new SphinxPacket(data);
                    _logger.LogInformation(Consts.LOG_ID, "sphinxdbg: {0}", (">>>" + packet));
                    await connection.WriteAsync((new SphinxPacket(data).Serialize()).ToArray());
                }
                catch (Exception e)
                {
                    _logger.LogError(Consts.LOG_ID, e, "sphinxdbg: SendData: {0}", e.Message);
                }
            }

            /// <summary>
            /// Синхронный запрос данных в сети
            /// </summary>
            /// <param name="data">Запрос</param>
            /// <returns>Ответ</returns>
            internal async Task<SphinxPacket> RequestAsync(ISphinxRequestData data)
            {
                // The connection is read once into a local, so a reconnect during the call cannot
                // swap it mid-way.
                var connection = _activeConnection;
                if (connection == null || !connection.IsAlive)
                {
                    await Task.Yield();
                    throw new Exception("No connection");
                }

                // Before SetAuthorized, only hello and login packets may be requested.
                if (!_isAuthorized && !(data is PktHello) && !(data is PktLogin))
                {
                    throw new Exception("Unauthorized access");
                }

                // Each call gets a fresh id in 1..int.MaxValue; see getNextTransactionId.
                var transId = getNextTransactionId();
                var request = new TaskCompletionSource<SphinxPacket>();
                var packet = new SphinxPacket(data, transId);
                try
                {
                    // If the id is still registered after wrap-around, the older waiter is
                    // cancelled and replaced.
                    _requests.AddOrUpdate(transId, request, (_, old) => { old.TrySetCanceled(); return request; });
                    _logger.LogInformation(Consts.LOG_ID, "sphinxdbg: {0}", (">>>" + packet));
                    await connection.WriteAsync(packet.Serialize().ToArray());
                    // Waits for either the reply or the end of the connection. Awaiting the winner
                    // rethrows a connection fault, which the catch stores on the request; a
                    // connection that ended by disposal leaves the request cancelled.
                    var firstDone = await Task.WhenAny(connection.Task, request.Task);
                    await firstDone;
                    if (firstDone == connection.Task)
                    {
                        request.TrySetCanceled();
                    }
                }
                catch (Exception e)
                {
                    // Write failures and connection faults become the request's exception, so they
                    // surface from the final await below.
                    request.TrySetException(e);
                }
                finally
                {
                    TaskCompletionSource<SphinxPacket> _;
                    // Once the entry is removed, a late reply for this id goes to OnDataReceived
                    // instead.
                    _requests.TryRemove(transId, out _);
                }
                // Yields the reply packet, rethrows the stored exception, or throws
                // TaskCanceledException.
                return await request.Task;
            }

            /// <summary>
            /// Синхронный множественный запрос данных в сети
            /// </summary>
            /// <param name="data">Запросы</param>
            /// <returns>Ответы</returns>
            internal async Task<SphinxPacket[]> RequestManyAsync(IEnumerable<ISphinxRequestData> data)
            {
                await Task.Yield();
                var connection = _activeConnection;
                if (connection == null || !connection.IsAlive)
                {
                    throw new Exception("No connection");
                }

                // There is no hello or login exception here: the batch needs an already authorized
                // transport.
                if (!_isAuthorized)
                {
                    throw new Exception("Unauthorized access");
                }

                var transactions = new List<int>();
                var requestBuffer = new List<byte>();
                var requests = new List<TaskCompletionSource<SphinxPacket>>();
                var resultTask = Task.FromResult<SphinxPacket[]>(new SphinxPacket[0]);
                try
                {
                    // Each request gets its own id and waiter, and all packets are serialized into
                    // one buffer so they go out in a single write.
                    foreach (var d in data)
                    {
                        var transId = getNextTransactionId();
                        var request = new TaskCompletionSource<SphinxPacket>();
                        transactions.Add(transId);
                        requests.Add(request);
                        requestBuffer.AddRange(new SphinxPacket(d, transId).Serialize());
                        _requests.AddOrUpdate(transId, request, (_, old) => { old.TrySetCanceled(); return request; });
                    }
                    // WhenAll keeps input order, so the i-th answer belongs to the i-th request
                    // whatever the arrival order. With no requests, it completes at once with an
                    // empty array after an empty write.
                    resultTask = Task.WhenAll(requests.Select(r => r.Task));
                    await connection.WriteAsync(requestBuffer.ToArray());
                    var firstDone = await Task.WhenAny(connection.Task, resultTask);
                    await firstDone;
                    if (firstDone == connection.Task)
                    {
                        // The connection ended by disposal first, so every waiter still open is
                        // cancelled and WhenAll ends cancelled.
                        requests.ForEach(r => { r.TrySetCanceled(); });
                    }
                }
                catch (Exception e)
                {
                    // One failure is applied to every request still open, so the whole batch
                    // faults together.
                    requests.ForEach(r => { r.TrySetException(e); });
                }
                finally
                {
                    // All ids are unregistered whatever the outcome, so later replies go to
                    // OnDataReceived.
                    transactions.ForEach(t =>
                    {
                        TaskCompletionSource<SphinxPacket> _;
                        _requests.TryRemove(t, out _);
                    });
                }

                return await resultTask;
            }

            /// <summary>
            /// Подтверждение успешной авторизации
            /// Разрешает отправку данных, отличных от пакетов hello и login
            /// </summary>
            internal void SetAuthorized()
            {
                _isAuthorized = true;
            }

            /// <summary>
            /// Перезапуск активности транспорта
            /// </summary>
            /// <param name="ipString">Адрес для подключения</param>
            /// <param name="port">Порт подключения</param>
            internal void Restart(String ipString, Int32 port)
            {
                // Returns while a run is active; only a stopped transport is restarted.
                if (!_runCts.IsCancellationRequested)
                {
                    return;
                }

                Stop();
                // Authorization belongs to a session, so every new run starts unauthorized.
                _isAuthorized = false;
                var cts = _runCts = new CancellationTokenSource();
                // Chaining after the previous run task keeps two runs from overlapping. Unwrap
                // makes _runTask track runAsync itself rather than the task that started it.
                _runTask = _runTask.ContinueWith(t => runAsync(ipString, port, cts.Token)).Unwrap();
            }

            /// <summary>
            /// Остановка активности транспорта
            /// </summary>
            internal void Stop()
            {
                // Cancelling makes runAsync leave its loop. Through the callback registered there,
                // it also breaks any pending connect or session wait.
                _runCts.Cancel();
            }

            /// <summary>
            /// Отправка / получение данных из сети
            /// </summary>
            /// <param name="ipString">Адрес подключения</param>
            /// <param name="port">Порт подключения</param>
            /// <param name="token">Токен отмены</param>
            async Task runAsync(String ipString, Int32 port, CancellationToken token)
            {
                IPAddress ipAddress;
                // A bad address or port ends the run at once with a Disconnected report and no
                // retries.
                if (!IPAddress.TryParse(ipString, out ipAddress))
                {
                    onChangeConnectState(TransportState.Disconnected, norrinix_run.Properties.Resources.ErrorInvalidIP);
                    return;
                }

                if (port < 0 || port > 65535)
                {
                    onChangeConnectState(TransportState.Disconnected, norrinix_run.Properties.Resources.ErrorInvalidPort);
                    return;
                }

                var remoteEndPoint = new IPEndPoint(ipAddress, port);

                Exception lastError = null;
                var cancel = new TaskCompletionSource<Boolean>();
                // The callback completes cancel, which the WhenAny calls below race against
                // connect and session tasks so that cancellation interrupts them.
                token.Register(cancel.SetCanceled);
                while (!token.IsCancellationRequested)
                {
                    try
                    {
                        // The loop pauses a second before reconnecting only after a failure; the
                        // delay throws if cancelled, and the catch handles that.
                        if (lastError != null)
                        {
                            await Task.Delay(1000, token);
                        }

                        using (var client = new TcpClient())
                        {
                            // The outer await picks whichever task finishes first and the inner
                            // one rethrows its failure; if cancel wins, a TaskCanceledException
                            // ends this attempt.
                            await await Task.WhenAny(cancel.Task, client.ConnectAsync(remoteEndPoint.Address, remoteEndPoint.Port));

                            // Leaving the using disposes the Connection, which completes its Task
                            // if it has not already ended and releases any request still waiting
                            // on it.
                            using (_activeConnection = new Connection(client.GetStream()))
                            {
                                onChangeConnectState(TransportState.Connected, remoteEndPoint.ToString());
                                lastError = null;
                                // The session lasts until the first of three ends: cancellation,
                                // workAsync failing on a read or parse, or watchConnectionAsync
                                // failing a ping.
                                await await Task.WhenAny(cancel.Task, workAsync(_activeConnection, token), watchConnectionAsync(token));
                            }
                            onChangeConnectState(TransportState.Disconnected, remoteEndPoint.ToString());

                        } //using (var client = new TcpClient())
                    }
                    catch (Exception e)
                    {
                        _logger.LogInformation(Consts.LOG_ID, "sphinxdbg: Run: {0}", e.Message);
                        // A stop during a session reports Disconnected once, while a stop when
                        // State is not Connected reports nothing.
                        if (token.IsCancellationRequested && State == TransportState.Connected)
                        {
                            onChangeConnectState(TransportState.Disconnected, remoteEndPoint.ToString());
                        }
                        else if (!token.IsCancellationRequested)
                        {
                            // Example: three refused connects in a row with the same message raise
                            // one Error event; the successful connect above clears lastError so
                            // the next failure is reported again.
                            if (lastError == null || lastError.Message != e.Message)
                            {
                                lastError = e; //Создать сшибку если только данные ошибки изменилась
                                onChangeConnectState(TransportState.Error, e.Message);
                            }
                        }
                    }
                } //while
            }

            /// <summary>
            /// Обработка входящих данных
            /// </summary>
            /// <param name="connection">Подключение</param>
            /// <param name="token">Токен отмены</param>
            async Task workAsync(Connection connection, CancellationToken token)
            {
                // Bytes persist across reads and are handed to SphinxPacket.Parse as a whole list,
                // so a packet split over several reads can be joined.
                List<Byte> data = new List<Byte>();
                var buffer = new byte[65535];
                while (!token.IsCancellationRequested)
                {
                    try
                    {
                        var readed = await connection.ReadAsync(buffer);
                        // Every successful read counts as activity for watchConnectionAsync.
                        _lastActivityTime = DateTime.Now;
                        data.AddRange(buffer.Take(readed));

                        // Each parsed packet is only queued for dispatch, so reading continues
                        // without waiting for handlers.
                        SphinxPacket.Parse(data).ForEach(p => processIncomingPacket(p, token));
                    }
                    catch (Exception e)
                    {
                        _logger.LogError(Consts.LOG_ID, e, "sphinxdbg: transport work: {0}", e.Message);
                        // Rethrowing ends the session through the WhenAny in runAsync.
                        throw;
                    }
                }
            }

            /// <summary>
            /// Принудительное подтверждение подключения к сети в случае отсутствия активности
            /// </summary>
            /// <param name="token">Токен отмены</param>
            async Task watchConnectionAsync(CancellationToken token)
            {
                while (!token.IsCancellationRequested)
                {
                    // Checks every 6 s and pings once 12 s pass without a read. Before any data
                    // has ever been read, _lastActivityTime is DateTime.MinValue, so the first
                    // check pings, and the read of the reply refreshes the time.
                    await Task.Delay(TimeSpan.FromSeconds(6.0), token);
                    if (DateTime.Now - _lastActivityTime > TimeSpan.FromSeconds(12.0))
                    {
                        try
                        {
                            // The ping goes through RequestAsync, so before SetAuthorized it is
                            // refused and counts as a failed ping.
                            await RequestAsync(new PktPing());
                        }
                        catch (Exception e)
                        {
                            _logger.LogError(Consts.LOG_ID, e, "sphinxdbg: PING FAILED - {0}", e.Message);
                            // A failed ping ends the session, and runAsync then reconnects.
                            throw;
                        }
                    }
                }
            }

            /// <summary>
            /// Уведомление об изминении состояния сетевого подключения, для обработки вышестоящим объектом
            /// </summary>
            /// <param name="state">Состояние подключения</param>
            /// <param name="description">Описание подробностей подключения</param>
            private void onChangeConnectState(TransportState state, String description)
            {
                _logger.LogInformation(Consts.LOG_ID, "sphinxdbg: onChangeConnectState: {0}", state);
                // State is set before handlers run so they read the new value. The delegate is
                // copied so that an unsubscribe in between cannot null it.
                State = state;
                var ev = OnChangeConnectState;
                if (ev != null)
                {
                    ev(this, new TransportStateArgs(state, description));
                }
            }

            private void processIncomingPacket(SphinxPacket packet, CancellationToken token)
            {
                _incomingQueue.Enqueue(packet);
                // The counter reserves a worker slot. With no slot free the increment is undone,
                // and the queued packet is left for a running worker. Up to PROCESSOR_COUNT
                // workers may run, so events can arrive out of order and at the same time.
                if (Interlocked.Increment(ref _parallelCount) <= PROCESSOR_COUNT)
                {
                    Task.Run(() =>
                    {
                        SphinxPacket packet_;
                        // Each worker drains the queue until it is empty or cancelled, so one
                        // worker may handle packets queued by others.
                        while (!token.IsCancellationRequested && _incomingQueue.TryDequeue(out packet_))
                        {
                            TaskCompletionSource<SphinxPacket> request;
                            // A packet whose transaction id is pending completes that request;
                            // TrySetResult ignores a second reply for an id already answered.
                            if (_requests.TryGetValue(packet_.TransactionId, out request))
                            {
                                request.TrySetResult(packet_);
                            }
                            else
                            {
                                var ev = OnDataReceived;
                                if (ev != null)
                                {
                                    // Handler exceptions are logged and swallowed, so one failing
                                    // handler does not stop the worker.
                                    try
                                    {
                                        ev(this, new PacketReceivedArgs(packet_));
                                    }
                                    catch (Exception e)
                                    {
                                        _logger.LogError(Consts.LOG_ID, e, "sphinxdbg: processData error: {0}", e.Message);
                                    }
                                }
                            }
                        }
                    }).ContinueWith(t =>
                    {
                        Interlocked.Decrement(ref _parallelCount);
                        // A packet queued while this worker was finishing may have found no free
                        // slot; it is handed on so that a worker picks it up.
                        SphinxPacket pending;
                        if (!token.IsCancellationRequested && _incomingQueue.TryDequeue(out pending))
                        {
                            processIncomingPacket(pending, token);
                        }
                    });
                }
                else
                {
                    Interlocked.Decrement(ref _parallelCount);
                }
            }

            private int getNextTransactionId()
            {
                // A lock-free increment with wrap-around: the compare-exchange retries if another
                // thread moved the counter first. Example: at int.MaxValue the next id is 1, so
                // ids stay in 1..int.MaxValue and never reach 0.
                int initialValue;
                int newValue;
                do
                {
                    initialValue = _nextTransaction;
                    newValue = initialValue < int.MaxValue ? initialValue + 1 : 1;
                }
                while (Interlocked.CompareExchange(ref _nextTransaction, newValue, initialValue) != initialValue);
                return newValue;
            }
        }
    }

    namespace Connection
    {
        /// <summary>
        /// Объект, используемый для передачи аргументов запросов при изменении состояния транспорта
        /// </summary>
        class PacketReceivedArgs : EventArgs
        {
            /// <summary>
            /// The parsed packet that no pending request claimed.
            /// </summary>
            internal SphinxPacket Packet { get; private set; }

            /// <summary>
            /// Конструктор объекта аргументов запросов при изменении состояния транспорта
            /// </summary>
            /// <param name="receivePacket">Прочитанный пакет</param>
            internal PacketReceivedArgs(SphinxPacket receivePacket)
            {
                this.Packet = receivePacket;
            }
        }

        /// <summary>
        /// Объект, используемый для передачи аргументов запросов при изменении состояния транспорта
        /// </summary>
        class TransportStateArgs : EventArgs
        {
            /// <summary>
            /// Состояние транспорта
            /// </summary>
            internal TransportState State { get; private set; }

            /// <summary>
            /// Описание подробностей подключения
            /// </summary>
            internal String Description { get; private set; }

            /// <summary>
            /// Конструктор объекта аргументов запроса при изменении состояния транспорта
            /// </summary>
            /// <param name="state">Состояние транспорта</param>
            /// <param name="description">Описание подробностей подключения</param>
            internal TransportStateArgs(TransportState state, String description)
            {
                State = state;
                Description = description;
            }
        }
    }
}
