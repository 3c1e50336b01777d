/*
 * Wraps one ONVIF device. A shared OnvifHttpClient holding the login serves the device, media,
 * events and PTZ proxies. Init starts a thread that reads the device's UTC clock every 30 seconds
 * and keeps the offset, so DeviceTime follows the camera's clock when requests are signed.
 * StartEvents starts a thread that reads capabilities and then either polls a pull-point
 * subscription or keeps re-creating a notify subscription whose messages arrive at a local or
 * external HTTP listener. Every received message is raised through OnSubscriptionEvent.
 * IsConnected and UniqueSessionID raise their events only when the value changes.
 */
using dralaria.lib.onvif.Helpers;
using dralaria.lib.onvif.Implements;
using Onvif;
using Onvif.Services;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.lib.onvif
{
    /// <summary>
    /// Pairs a deserialized event message with the text of the first node of its holder's Topic;
    /// Topic is null when the holder has no topic content.
    /// </summary>
    public class OnvifEventMessage
    {
        public Message Msg { get; set; }
        public string Topic { get; set; }
    }

    /// <summary>
    /// LocalHostIp may be left null; ServerIp then falls back to the first IPv4 address found
    /// through DNS.
    /// </summary>
    public class DeviceConnectInfo
    {
        public IPAddress DeviceIp { get; set; }
        public int Port { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string LocalHostIp { get; set; }
        public int ChannelId { get; set; }

        /// <summary>
        /// Использовать внешний сервер NotifyListener
        /// </summary>
        public bool UseExternNotifyListener { get; set; }
    }     

    public class OnvifDevice : IDisposable
    {
        public delegate void IsConnectedChanged(bool connected);
        public delegate void UniqueNotifySessionIDChanged(string sessionID);

        private readonly OnvifHttpClient _httpClient;
        private Capabilities _capabilities = null;

        private Thread _checkDeviceThread;
        private CancellationTokenSource _checkDeviceCts;
        /// <summary>
        /// Device UTC minus local UTC; it stays zero, so DeviceTime equals local UTC, until a sync
        /// succeeds.
        /// </summary>
        private TimeSpan _deviceTimeOffset = TimeSpan.FromSeconds(0);

        private string _serverIp;

        public IPAddress Ip { get; }
        public int Port { get; }
        public int ChannelId { get; }
        public string ServerIp
        {
            // Computed lazily; if GetLocalIp finds no IPv4 address the result is null and the
            // lookup runs again on the next read.
            get { return _serverIp ?? (_serverIp = GetLocalIp()); }
        }

        private bool _useExternNotifyListener; //Использовать внешний сервер NotifyListener

        #region Time
        /// <summary>
        /// Local UTC plus the stored offset: if local UTC is 12:00:00 and the camera reported
        /// 12:00:05, the offset is +5 s and this returns 12:00:05.
        /// </summary>
        public DateTime DeviceTime
        {
            get
            {
                DateTime dt = DateTime.Now;
                dt = dt.ToUniversalTime();
                return dt + _deviceTimeOffset;
            }
        }

        public void Init()
        {
            StartCheck();
        }

        /// <summary>
        /// The CancellationTokenSource doubles as the running flag, so a second Init does nothing
        /// while the check is active.
        /// </summary>
        private void StartCheck()
        {
            if (_checkDeviceCts != null)
                return;

            _checkDeviceCts = new CancellationTokenSource();
            _checkDeviceThread = new Thread(CheckDeviceRouine);
            _checkDeviceThread.Start(_checkDeviceCts.Token);
        }

        /// <summary>
        /// The fields are cleared before cancelling, so a repeated call returns at once.
        /// </summary>
        private void StopCheck()
        {
            var cts = _checkDeviceCts;
            if (cts == null)
                return;

            _checkDeviceCts = null;
            var thr = _checkDeviceThread;
            _checkDeviceThread = null;

            cts.Cancel();
            thr.Join();
            cts.Dispose();
        }

        /// <summary>
        /// The offset is taken after the reply arrives, so network delay is counted into it.
        /// </summary>
        public async Task SyncDeviceTime(CancellationToken token)
        {
            DateTime deviceUtcTime = await DeviceClient.GetSystemUtcTime(token);
            _deviceTimeOffset = deviceUtcTime - DateTime.Now.ToUniversalTime();
        }

        /// <summary>
        /// Any failure other than cancellation is ignored and the sync is retried after 30 seconds;
        /// cancellation during the sync or the delay ends the loop.
        /// </summary>
        private async void CheckDeviceRouine(object obj)
        {
            try
            {
                var token = (CancellationToken)obj;

                while (!token.IsCancellationRequested)
                {
                    try
                    {
                        await SyncDeviceTime(token);
                    }
                    catch (OperationCanceledException)
                    {
                        return;
                    }
                    catch (Exception)
                    {
                    }
                    await Task.Delay(30000, token);
                }

            }
            catch (OperationCanceledException)
            {

            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region Network
        /// <summary>
        /// Returns the first IPv4 address in this host's DNS entry, or null if there is none; on
        /// hosts with several interfaces the choice follows DNS order.
        /// </summary>
        public static string GetLocalIp()
        {
            return Dns.GetHostEntry(Dns.GetHostName())
                .AddressList.FirstOrDefault(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)?.ToString();
        }
        #endregion

        /// <summary>
        /// Cached under a lock once a fetch succeeds. Each attempt blocks the caller while it reads
        /// the device time and then the capabilities, both sharing one 15-second timeout, and signs
        /// the second call with that device time. On any failure it returns null and tries again on
        /// the next read.
        /// </summary>
        public Capabilities DeviceCap
        {
            get
            {
                lock(_lockCapObj)
                {
                    if (_capabilities != null)
                        return _capabilities;

                    try
                    {
                        using var cts = new CancellationTokenSource(15_000);

                        var dt = DeviceClient.GetSystemUtcTime(cts.Token).Result;
                        _capabilities = DeviceClient.GetCapabilities(dt, cts.Token).Result;
                    }
                    catch (Exception e)
                    {

                    }

                    return _capabilities;
                }
            }
        }
        private readonly object _lockCapObj = new object();

        /// <summary>
        /// All four proxies share one HTTP client, so SetAutorization changes the credentials for
        /// all of them; only the device proxy is given the device IP and port.
        /// </summary>
        public OnvifDevice(DeviceConnectInfo connectInfo)
        {
            Ip = connectInfo.DeviceIp;
            Port = connectInfo.Port;
            ChannelId = connectInfo.ChannelId;
            _serverIp = connectInfo.LocalHostIp;
            _useExternNotifyListener = connectInfo.UseExternNotifyListener;

            _httpClient = new OnvifHttpClient(new NetworkCredential(connectInfo.Login, connectInfo.Password));
            DeviceClient = new DeviceClientProxy(Ip.ToString(), Port, _httpClient);
            MediaClient = new MediaClientProxy(_httpClient);
            EventsClient = new EventsClientProxy(_httpClient);
            PtzClient = new PtzClientProxy(_httpClient);
        }

        public void SetAutorization(string login, string password)
        {
            _httpClient.SetCredential(new System.Net.NetworkCredential(login, password));
        }

        public DeviceClientProxy DeviceClient { get; }
        public MediaClientProxy MediaClient { get; }
        public EventsClientProxy EventsClient { get; }
        public PtzClientProxy PtzClient { get; }

        public event UniqueNotifySessionIDChanged OnUniqueNotifySessionIDChanged;
        private string _UniqueSessionID = string.Empty;
        /// <summary>
        /// Holds the last path segment of the notify subscription address; it starts as an empty
        /// string.
        /// </summary>
        public string UniqueSessionID
        {
            get { return _UniqueSessionID; }
            private set
            {
                if (value != _UniqueSessionID)
                {
                    _UniqueSessionID = value;
                    OnUniqueNotifySessionIDChanged?.Invoke(value);
                }
            }
        }

        public event IsConnectedChanged OnIsConnectedChanged;

        private bool _isConnected;
        public bool IsConnected
        {
            get { return _isConnected; }
            private set
            {
                if (value != _isConnected)
                {
                    _isConnected = value;
                    OnIsConnectedChanged?.Invoke(value);
                }
            }
        }

        public EventHandler<OnvifEventMessage> OnSubscriptionEvent;

        #region Events
        private Thread _evntThread;
        private CancellationTokenSource _evntsCts;
        private ManualResetEventSlim _evntDone;
        /// <summary>
        /// Subscription lifetime: GetTerminationTime turns it into "PT60S", notify subscriptions
        /// are re-created every 40 s, and pull-point subscriptions are renewed every 30 s.
        /// </summary>
        private TimeSpan _ppSubscriptionTerminationTime = TimeSpan.FromSeconds(60);
        private NotifyListener _notifyListener;

        private readonly object _lockEvnt = new object();

        /// <summary>
        /// A second call does nothing while events run. Without a token the routine gets its own
        /// source; with one, a linked source lets either the caller's token or StopEvents end it.
        /// blockPullPoint forces the notify path even when the device supports pull-points.
        /// </summary>
        public void StartEvents(bool blockPullPoint = false, CancellationToken token = default)
        {
            lock (_lockEvnt)
            {
                if (_evntsCts != null)
                    return;

                if (token == default)
                {
                    _evntsCts = new CancellationTokenSource();
                }
                else
                {
                    _evntsCts = CancellationTokenSource.CreateLinkedTokenSource(token);
                }                

                _evntDone = new ManualResetEventSlim(false);
                _evntThread = new Thread(EventsRoutine);
                _evntThread.Start(new PpThreadInfo { 
                    Done = _evntDone,
                    Token = _evntsCts.Token, 
                    BlockPullPoint = blockPullPoint,
                    UseExternNotifyListener = _useExternNotifyListener
                });
            }            
        }

        /// <summary>
        /// Runs under the same lock as StartEvents, so a start cannot interleave with a stop. It
        /// cancels the routine, waits for the Done signal set in the routine's finally block, and
        /// then stops the local notify listener.
        /// </summary>
        public void StopEvents()
        {
            lock (_lockEvnt)
            {
                var cts = _evntsCts;
                if (cts == null)
                    return;

                _evntsCts = null;
                var thr = _evntThread;
                _evntThread = null;
                var done = _evntDone;
                _evntDone = null;

                cts.Cancel();
                thr.Join();
                done.Wait();
                done.Dispose();

                StopNotifyListener();

                cts.Dispose();
            }
        }

        /// <summary>
        /// Builds an ISO 8601 duration in whole seconds; 60 s gives "PT60S" and any fraction of a
        /// second is dropped.
        /// </summary>
        private string GetTerminationTime()
        {
            return $"PT{(int)_ppSubscriptionTerminationTime.TotalSeconds}S";
        }

        /// <summary>
        /// Each holder is deserialized and raised on its own; one that fails, or whose handler
        /// throws, is skipped so the rest still reach subscribers.
        /// </summary>
        private void ProcessMessages(NotificationMessageHolderType[] msgHolders)
        {
            if (msgHolders == null)
                return;

            foreach (var msgHolder in msgHolders)
            {
                try
                {
                    var msg = XmlHelper.DeserializeObject<Message>(msgHolder.Message.OuterXml);
                    OnvifEventMessage onvifMsg = new OnvifEventMessage
                    {
                        Msg = msg,
                        Topic = msgHolder?.Topic?.Any?.FirstOrDefault()?.Value
                    };

                    OnSubscriptionEvent?.Invoke(this, onvifMsg);
                }
                catch (Exception e)
                {

                }
            }
        }

        private void OnNotifyEvent(object sender, GetMessagesResponse e)
        {
            ProcessMessages(e.NotificationMessage);
        }        

        /// <summary>
        /// Asks the device to post notifications to UriPath, marks the device connected, then waits
        /// out the rest of RenewIntervalMs so the caller's loop re-creates the subscription before
        /// the 60-second termination. If subscribing took 500 ms, it waits 39500 ms.
        /// </summary>
        private async Task NotifyEventsProcess(string xAddrEvnts, string UriPath, CancellationToken token)
        {
            var dt = DateTime.UtcNow;
            var subResponse = await EventsClient.CreateNotifySubscription(xAddrEvnts, UriPath, GetTerminationTime(), DeviceTime, token);

            // Takes the text after the last '/'; an address with no slash gives the whole string,
            // because LastIndexOf returns -1 and the start index becomes 0.
            UniqueSessionID = subResponse.SubscriptionReference.Address.Value.Substring(subResponse.SubscriptionReference.Address.Value.LastIndexOf('/') + 1);
            IsConnected = true;

            var elapsed = (int)(DateTime.UtcNow - dt).TotalMilliseconds;
            var timeToWait = RenewIntervalMs - elapsed;
            if(timeToWait > 0)
            {
                await Task.Delay(timeToWait, token);
            }
        }

        /// <summary>
        /// The path holds the channel id and a 12-hour hhmmssfff stamp, so each start uses a new
        /// path. The "+" form is the listener's bind prefix, while the address built by swapping
        /// "+" for ServerIp is the one handed to the listener as its public URI. The port is fixed
        /// at 8088.
        /// </summary>
        private void StartNotifyListener()
        {
            if (_notifyListener != null)
                return;

            var uriPath = $"http://+:8088/events/onvif/{ChannelId}/t_{DateTime.UtcNow.ToString("hhmmssfff")}/";
            var listenerUriString = uriPath.Replace("+", $@"{ServerIp}");
            _notifyListener = new NotifyListener(listenerUriString, uriPath);
            _notifyListener.OnNotifyEvent += OnNotifyEvent;
            _notifyListener.Start();
        }

        /// <summary>
        /// The field is cleared before stopping, so a later call returns early and
        /// StartNotifyListener can create a new listener.
        /// </summary>
        private void StopNotifyListener()
        {
            if (_notifyListener == null)
                return;
            
            var notifyListener = _notifyListener;
            _notifyListener = null;
            notifyListener.Stop();
            notifyListener.OnNotifyEvent -= OnNotifyEvent;
        }

        /// <summary>
        /// Settings handed to the events thread at start, so the thread never reads fields that
        /// StopEvents clears.
        /// </summary>
        private class PpThreadInfo
        {
            public CancellationToken Token { get; set; }
            public bool BlockPullPoint { get; set; }
            public bool UseExternNotifyListener { get; set; }
            public ManualResetEventSlim Done { get; set; }
        }

        /// <summary>
        /// Capabilities are fetched once and kept across retries; they are fetched again only while
        /// they are still missing. Authorization failures back off 30 seconds, and HTTP or other
        /// failures 5 seconds, before IsConnected is set false and the loop tries again.
        /// Cancellation sets IsConnected false and leaves. The finally block always sets Done so
        /// StopEvents can stop waiting.
        /// </summary>
        private async void EventsRoutine(object obj)
        {
            try
            {
                var thInfo = (PpThreadInfo)obj;
                var token = thInfo.Token;

                Capabilities capabilities = null;

                while(!token.IsCancellationRequested)
                {
                    try
                    {
                        if(capabilities == null)
                        {
                            capabilities = await DeviceClient.GetCapabilities(DeviceTime, token);
                            if (capabilities == null)
                                throw new Exception("Can't get Capabilities");

                            if (thInfo.BlockPullPoint)
                            {
                                // Changing the cached capabilities makes every later pass take the
                                // notify path.
                                capabilities.Events.WSPullPointSupport = false;
                            }

                            // The local listener is started once, and only when notify mode is
                            // used without an external listener.
                            if(!capabilities.Events.WSPullPointSupport && !thInfo.UseExternNotifyListener)
                            {
                                StartNotifyListener();
                            }
                        }

                        if (capabilities.Events.WSPullPointSupport)
                        {
                            await PullPointAsync(capabilities.Events.XAddr, token);
                        }
                        else
                        {
                            if (!thInfo.UseExternNotifyListener)
                            {
                                await NotifyEventsProcess(capabilities.Events.XAddr, _notifyListener.UriPath, token);
                            }
                            else
                            {
                                await NotifyEventsProcess(capabilities.Events.XAddr, CreateExternNotifyListenerUri(), token);
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        IsConnected = false;
                        return;
                    }
                    catch (OnvifAuthorizeException OAE)
                    {
                        Console.WriteLine(OAE.Message + OAE.StackTrace);
                        await Task.Delay(30000, token);
                        IsConnected = false;
                    }
                    catch (HttpRequestException HRE)
                    {
                        Console.WriteLine($"{HRE.GetType()}\r\n{HRE.Message}\r\n{HRE.StackTrace}");
                        await Task.Delay(5000, token);
                        IsConnected = false;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message + e.StackTrace);
                        await Task.Delay(5000, token);
                        IsConnected = false;
                    }
                }

            }
            catch (OperationCanceledException)
            {

            }
            catch (Exception)
            {

            }
            finally
            {
                ((PpThreadInfo)obj).Done.Set();
            }
        }

        /// <summary>
        /// The external listener is expected at a fixed path on ServerIp, port 8088.
        /// </summary>
        private string CreateExternNotifyListenerUri()
        {
            return @"http://" + ServerIp + $":8088/onvif/events/NotifyEvent";
        }

        /// <summary>
        /// Пересоздать подписку...
        /// </summary>
        private int RenewIntervalMs
        {
            get { return (int)_ppSubscriptionTerminationTime.TotalMilliseconds * 2 / 3; }
        }

        /// <summary>
        /// Subscribes, then keeps pulling with a 3-second device-side wait and renews every half
        /// termination time (30 s), so a 60 s subscription does not lapse between renewals. The
        /// finally block closes the subscription on every exit, including cancellation, and makes
        /// that call without the token.
        /// </summary>
        private async Task PullPointAsync(string xAddrEvnts, CancellationToken token)
        {
            var subResponse = await EventsClient.CreatePullPointSubscription(xAddrEvnts, GetTerminationTime(), DeviceTime, token);
            var xAddr = subResponse.SubscriptionReference.Address.Value;
            var renewIntervalMs = (int)_ppSubscriptionTerminationTime.TotalMilliseconds / 2;
            int lastRenewTime = Environment.TickCount;
            try
            {
                while (!token.IsCancellationRequested)
                {
                    var response = await EventsClient.PullMessageRequest(xAddr, "PT3S", DeviceTime, token);
                    ProcessMessages(response.NotificationMessage);

                    // Renewal is checked after each pull, so the real interval can run past 30 s
                    // by up to one pull's duration.
                    if(OnvifUtils.IsTimeOver(lastRenewTime, renewIntervalMs))
                    {
                        lastRenewTime = Environment.TickCount;
                        await EventsClient.PullRenewRequest(xAddr, GetTerminationTime(), DeviceTime, token);
                    }
                }
            }
            finally
            {
                await EventsClient.ClosePullPointSubscription(xAddr, DeviceTime);
            }
        }
        #endregion

        /// <summary>
        /// The HTTP client is disposed last, because StopEvents can still use it to close the
        /// pull-point subscription.
        /// </summary>
        public void Dispose()
        {
            StopCheck();
            StopEvents();
            _httpClient.Dispose();
        }
    }
}
