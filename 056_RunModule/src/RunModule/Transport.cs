/*
 * Runs one session with the polling core over HTTP. Work starts a local web app that is given the
 * shared _channel, subscribes to the core with this server's endpoint, stores the session GUID
 * from the reply and checks the core version. It then runs the command loop while reading packets
 * from _channel. Each packet goes to every subscriber whose predicate matches and is then yielded
 * to the caller. WriteCoreAsync is the single send path, so ServerEndPoint, SessionID and _client
 * must be set by Work before it runs.
 */
using dralaria.driver.adapter.utility;
using dralaria.driver.sdk_orion.sdk_orion_run;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading.Channels;

namespace RunModule
{
    class Transport : IDisposable
    {
        /// <summary>
        /// Empty until Work reads the GUID from the subscription reply; WriteCoreAsync puts this
        /// value into every packet that carries server and session data.
        /// </summary>
        public string SessionID { get; private set; }

        /// <summary>
        /// Set only after the web app has started; WriteCoreAsync reads its address and port for
        /// packets with server and session data.
        /// </summary>
        public IPEndPoint ServerEndPoint { get; private set; }

        /// <summary>
        /// Created anew in each Work run, pointing at the core endpoint.
        /// </summary>
        public HttpClient _client;

        /// <summary>
        /// Keyed by a fresh Guid, so each Subscribe call has its own entry and removes only that
        /// entry.
        /// </summary>
        private ConcurrentDictionary<Guid, ConditionSubscriber<OrionPacket>> _subscribers = new ConcurrentDictionary<Guid, ConditionSubscriber<OrionPacket>>();

        /// <summary>
        /// Each queued react gets WriteCoreAsync as its send function and returns false if its
        /// exchange failed.
        /// </summary>
        private ConcurrentQueue<Func<WriteDelegate, Task<bool>>> _commandsQueue;

        private readonly ADCHelper _adcHelper;
        private readonly ILogger _logger;
        private Channel<OrionPacket> _channel;

        internal Transport(ADCHelper adcHelper, ILogger logger)
        {
            _adcHelper = adcHelper;
            _logger = logger;
            // Work replaces this channel on every run.
            _channel = Channel.CreateBounded<OrionPacket>(500);
            _commandsQueue = new ConcurrentQueue<Func<WriteDelegate, Task<bool>>>();
        }


        /// <summary>
        /// Подписка на асинхронное получение указанного пакета
        /// </summary>
        /// <param name="condition">Условие получения пакета</param>
        /// <returns>Подписка</returns>
        internal Subscription<OrionPacket> Subscribe(Predicate<OrionPacket> condition)
        {
            var subscriberId = Guid.NewGuid();
            // With the default Wait mode on a bounded channel, TryWrite in Work returns false when
            // 50 packets are unread, so that packet is dropped for this subscriber only.
            var channel = Channel.CreateBounded<OrionPacket>(50);
            // The deferred action removes this subscriber from the map once the Subscription runs
            // it.
            var defer = Defer.Make(() => { _subscribers.TryRemove(subscriberId, out _); });
            // Registered before returning, so packets handled after this call can reach the
            // subscriber.
            _subscribers[subscriberId] = new ConditionSubscriber<OrionPacket>(channel.Writer, condition);
            return new Subscription<OrionPacket>(channel.Reader, defer);
        }

        internal void AddReact(Func<WriteDelegate, Task<bool>> react)
        {
            _commandsQueue.Enqueue(react);
        }

        /// <summary>
        /// Обработчик входных команд
        /// </summary>
        /// <param name="token">Токен отмены</param>
        private async Task coreCommandsStreamAsync(CancellationToken token)
        {
            // Completes the writer on every exit, including a failed hello or a cancelled delay,
            // which ends the ReadAllAsync loop in Work.
            using var def = Defer.Make(() => { _channel.Writer.Complete(); });

            var previous = DateTime.Now;
            while (!token.IsCancellationRequested)
            {
                // Sends a keep-alive every five seconds. A null reply throws, which stops the
                // loop.
                if (DateTime.Now - previous > TimeSpan.FromSeconds(5))
                {
                    previous = DateTime.Now;
                    var answer = await WriteCoreAsync(TransportModelsExtensions.CreateHelloPacket(SessionID));
                    if (answer == null)
                        throw new Exception("Hello packet");
                }

                // Sends one queued command per pass. ADC requests and the 100 ms pause happen only
                // when the queue is empty.
                if (_commandsQueue.IsEmpty == false && _commandsQueue.TryDequeue(out var packet))
                {
                    var result = await packet(WriteCoreAsync);
                    // A failed react is logged and the loop goes on.
                    if (!result)
                        _logger.LogError(Notices.Driver.LogId, "Packet corrupted");
                }
                else
                {
                    var adcpackets = _adcHelper.GetADCRequests();
                    foreach (var item in adcpackets)
                        await WriteCoreAsync(item);

                    // Throws OperationCanceledException when the token is cancelled, which also
                    // ends the loop.
                    await Task.Delay(100, token);
                }
            }
        }


        /// <summary>
        /// Метод запуска драйвера.
        /// </summary>
        internal async IAsyncEnumerable<object> Work(IPEndPoint coreEndPoint, IPEndPoint serverEndPoint, ILoggerProvider loggerProvider, [EnumeratorCancellation] CancellationToken token)
        {
            SessionID = "";
            // A completed channel cannot be reopened, so each run needs a new queue and a new
            // channel.
            _commandsQueue = new ConcurrentQueue<Func<WriteDelegate, Task<bool>>>();
            _channel = Channel.CreateBounded<OrionPacket>(500);

            // Создаем сервис внешней синхронизации
            var app = AppExtensions.CreateApp(serverEndPoint, loggerProvider, _channel);
            try
            {
                await app.StartAsync(token);
                ServerEndPoint = serverEndPoint;
                _client = new HttpClient() { BaseAddress = new Uri($"http://{coreEndPoint.Address}:{coreEndPoint.Port}/") };
                
                var subscribePacket = TransportModelsExtensions.CreateSubscriptionPacket(serverEndPoint);
                var subscribeResult = await WriteCoreAsync(subscribePacket);
                if (subscribeResult == null)
                    throw new Exception("Connection fault");

                // The session GUID sits in the first value under RESULTDATA.
                SessionID = subscribeResult.Navigate<RPCString>(0, "RESULTDATA", "GUID")!.Value;
                var message = TransportModelsExtensions.CheckSubscribeMessage(subscribeResult);
                // Without a connection the message is yielded and the run ends, and the command
                // loop never starts.
                if (!message.Connection)
                    yield return message;
                else
                {
                    var ver = await checkVersionAsync();
                    yield return new ConnectionMessage(true, $"Связь с ядром опроса установлена. Версия: {ver}");

                    // Инициируем бесконечный процесс передачи запросов на сервер
                    var commandsTask = coreCommandsStreamAsync(token);

                    // Обрабатываем входящие данные от ядра опроса
                    await foreach (var packet in _channel.Reader.ReadAllAsync(token))
                    {
                        // Fans each packet out to every matching subscriber before the caller sees
                        // it.
                        foreach (var item in _subscribers)
                        {
                            var (subscriberId, sub) = item;
                            if (sub.Condition(packet))
                                sub.Writer.TryWrite(packet);
                        }

                        // After cancellation, packets still reach subscribers but are no longer
                        // yielded.
                        if (!token.IsCancellationRequested)
                            yield return packet;
                    }

                    // Rethrows any exception from the command loop, such as a failed hello, once
                    // the channel has drained.
                    await commandsTask;
                }
             
            }
            finally
            {
                // Runs on every exit, including when the caller stops enumerating early.
                await app.DisposeAsync();
            }
        }


        internal async Task<OrionPacket?> WriteCoreAsync(OrionPacket packet, CancellationToken token = default)
        {
            if (packet.HasServerAndSessionData)
            {
                // An empty packet gets a struct, but if the first value is not a struct nothing is
                // inserted.
                if (packet.Values.Count == 0)
                    packet.Values.Add(new RPCStruct());

                if(packet.Values[0] is RPCStruct str)
                {
                    // Each insert goes at index 0, so the members end up in the order GUID,
                    // IPSERVER, PORTSERVER ahead of the existing ones.
                    str.Members.Insert(0, new RPCMember("PORTSERVER", new RPCInt(ServerEndPoint.Port)));
                    str.Members.Insert(0, new RPCMember("IPSERVER", new RPCString(ServerEndPoint.Address.ToString())));
                    str.Members.Insert(0, new RPCMember("GUID", new RPCString(SessionID.ToString())));
                }
            }

            //Отправляем запрос на порт ядра Ориона
            var responseMessage = await _client.PostAsync(string.Empty, new StringContent(packet.GetRequest(), Encoding.GetEncoding(1251)), token);

            //Если пришел ответ без ошибок - считываем его

            if (responseMessage.IsSuccessStatusCode == false)
                return null;

            // A non-success status or an unparseable body both give null, and callers treat null
            // as failure.
            var response = await responseMessage.Content.ReadAsStringAsync();
            var success = OrionPacket.TryParse(response, out OrionPacket? orionPacket);
            return success ? orionPacket : null;
        }

        /// <summary>
        /// Состояние процесса драйвера
        /// </summary>
        enum LinkState
        {
            /// <summary>
            /// Неопределено
            /// </summary>
            Unknown,

            /// <summary>
            /// Нет прослушивания порта
            /// </summary>
            NoListen,

            /// <summary>
            /// Драйвер не может установить связь с ядром Ориона
            /// </summary>
            NoLink,

            /// <summary>
            /// Драйвер не может подписаться на прослушивание событий ядра Ориона
            /// </summary>
            NoSubscribe,

            /// <summary>
            /// Драйвер работает со старым ядром Ориона. Необходимо обновление!
            /// </summary>
            BadVersion,

            /// <summary>
            /// Драйвер подключен к ядру Ориона и подписан на прием событий от него. Текущее состояние отображается в ячейке!                    
            /// </summary>
            Connected,
        }


        async Task<Version> checkVersionAsync()
        {
            //Запрашиваем интересующую информацию
            var infoToCheck = await WriteCoreAsync(new OrionPacket("GetInfo"));
            if (infoToCheck == null)
                throw new Exception("Данная версия ядра опроса не поддерживается модулем!");

            //Получаем данные
            var prodVer = infoToCheck.Navigate<RPCString>(0, "RESULTDATA", "RPCXMLSERVER", "PRODUCTVERSION");
            var fileVer = infoToCheck.Navigate<RPCString>(0, "RESULTDATA", "RPCXMLSERVER", "FILEVERSION");

            //Конвертируем в версию
            Version? version = null;
            if (prodVer != null && !string.IsNullOrWhiteSpace(prodVer.Value))
                Version.TryParse(prodVer.Value, out version);
            else
            if (fileVer != null)
                Version.TryParse(fileVer.Value, out version);

            //Проверяем версию ядра
            if (null == version)
                throw new Exception("Устаревшее ядро опроса!");

            // CompareTo returns a positive value when the minimum is newer, so 1.9 against 2.0
            // throws.
            if (Utils.MinimumSupportedCoreVersion.CompareTo(version) > 0)
                throw new Exception($"Устаревшее ядро опроса {version}! Необходимо ядро версии не ниже {Utils.MinimumSupportedCoreVersion}");

            return version;
        }


        /// <summary>
        /// Matches the signature of WriteCoreAsync, so queued reacts send through the same path as
        /// the transport.
        /// </summary>
        internal delegate Task<OrionPacket?> WriteDelegate(OrionPacket command, CancellationToken token = default);

        /// <summary>
        /// Clears the pending ADC requests and queued commands.
        /// </summary>
        public void Dispose()
        {
            _adcHelper.Clear();
            _commandsQueue.Clear();
        }
    }
}
