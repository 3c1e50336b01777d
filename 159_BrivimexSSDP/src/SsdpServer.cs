/*
 * Runs an SSDP server for the devices in its collection. Start opens an HTTP listener and a UDP
 * socket joined to the multicast endpoint, starts two background loops (one answers M-SEARCH
 * requests, the other serves descriptions and icons), and sends an alive notice for each device.
 * While the server runs, the collection's handlers send alive and byebye notices as devices come
 * and go. StopAsync sends byebye for every device before cancelling the loops and closing both
 * sockets; _udp, _http and _cancellation exist only between Start and Stop.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Brivimex.SSDP
{
    /// <summary>
    /// Advertises its devices: answers M-SEARCH requests that reach the SSDP endpoint, sends
    /// ssdp:alive and ssdp:byebye notifications to it, and serves each device's description (at
    /// "/{ID}") and its icons (at their URL) from an embedded HTTP server on Address:HttpPort.
    /// </summary>
    public class SsdpServer : ISsdpServer
    {
        /// <summary>
        /// Shared by all servers, because constructing an XmlSerializer is costly.
        /// </summary>
        private static readonly XmlSerializer DescriptionSerializer = new XmlSerializer(typeof(SsdpDeviceRoot));
        private readonly IPEndPoint _endpoint;
        private UdpClient _udp;
        private HttpListener _http;
        private CancellationTokenSource _cancellation;

        /// <summary>
        /// endpoint is the multicast group and port the server listens and notifies on; the
        /// standard one when null.
        /// </summary>
        public SsdpServer(SsdpServerParameters parameters, IPEndPoint endpoint = null)
        {
            Parameters = parameters;
            _endpoint = endpoint ?? SsdpConstants.MulticastEndpointIPv4;
            // While the server is stopped nothing is sent, and Start later announces every device
            // that is present.
            Devices = new SsdpDeviceCollection
            {
                DeviceAdded = (_, device) => IsRunning ? Notify(device, SsdpConstants.RequestSubTypeAvailable) : Task.CompletedTask,
                DeviceRemoved = (_, device) => IsRunning ? Notify(device, SsdpConstants.RequestSubTypeUnavailable) : Task.CompletedTask
            };
        }

        public ISsdpDeviceCollection Devices { get; }
        public SsdpServerParameters Parameters { get; }
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Without an Address, locations advertise loopback, so only clients on the same host can
        /// follow them.
        /// </summary>
        private string Host => (Parameters.Address ?? IPAddress.Loopback).ToString();
        private string Location(SsdpDevice device) => $"http://{Host}:{Parameters.HttpPort}/{device.ID}";
        /// <summary>
        /// Built from the first word of the OS description, the OS version, UPnP/1.1 and the
        /// product name and version from the parameters.
        /// </summary>
        private string Server => $"{RuntimeInformation.OSDescription.Split(' ').First()}/{Environment.OSVersion.Version} UPnP/1.1 {Parameters.ProductName}/{Parameters.ProductVersion}";

        public void Start(CancellationToken cancellationToken = default)
        {
            // A second Start while running does nothing.
            if (IsRunning) return;
            // The linked source lets either the caller's token or StopAsync cancel both loops.
            _cancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

            _http = new HttpListener();
            // With no Address, "+" makes the listener accept requests for any host name on the
            // port.
            _http.Prefixes.Add($"http://{(Parameters.Address is null ? "+" : Host)}:{Parameters.HttpPort}/");
            _http.Start();

            _udp = new UdpClient();
            // ReuseAddress must be set before Bind so that other SSDP listeners on the same host
            // can bind the same port.
            _udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _udp.Client.Bind(new IPEndPoint(IPAddress.Any, _endpoint.Port));
            _udp.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, SsdpConstants.MulticastTTL);
            if (Parameters.Address is not null)
                _udp.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, Parameters.Address.GetAddressBytes());
            // A first byte of 224 to 239 marks an IPv4 multicast address; a unicast endpoint is
            // only listened on, not joined.
            if (_endpoint.Address.GetAddressBytes()[0] is >= 224 and <= 239)
                _udp.JoinMulticastGroup(_endpoint.Address, Parameters.Address ?? IPAddress.Any);

            // Set before the loops and notices start, so devices added from this point on are
            // announced through the collection's handlers.
            IsRunning = true;
            // Both loops are started without being awaited; they end through cancellation or an
            // exception.
            _ = Task.Run(() => ServeSearches(_cancellation.Token));
            _ = Task.Run(() => ServeDescriptions(_cancellation.Token));
            // The alive notices are not awaited either, so Start returns before they are sent.
            foreach (var device in Devices) _ = Notify(device, SsdpConstants.RequestSubTypeAvailable);
        }

        public void Stop() => StopAsync().GetAwaiter().GetResult();

        public async Task StopAsync()
        {
            // IsRunning is cleared first, so devices removed during shutdown fire no handler
            // notices. The byebye notices are awaited before the socket they use is disposed.
            if (!IsRunning) return;
            IsRunning = false;
            foreach (var device in Devices) await Notify(device, SsdpConstants.RequestSubTypeUnavailable);
            // GetContextAsync takes no token, so closing the listener is what ends the description
            // loop.
            _cancellation.Cancel();
            _udp.Dispose();
            _http.Close();
        }

        public void Dispose() => Stop();

        private async Task ServeSearches(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                UdpReceiveResult received;
                try { received = await _udp.ReceiveAsync(cancellationToken); }
                catch (Exception) when (cancellationToken.IsCancellationRequested) { return; }
                catch (SocketException) { continue; }

                // Only parseable M-SEARCH requests with a non-blank ST are answered.
                if (!SsdpRequestMessage.TryParse(received.Buffer, out var request) || request.Method != SsdpConstants.MethodMSearch || request.ST.IsNullOrWhitespace())
                    continue;
                foreach (var device in Devices)
                {
                    // Each matching device gets its own unicast reply to the sender's address and
                    // port.
                    var target = Matches(device, request.ST);
                    if (target is null) continue;
                    var response = new SsdpResponseMessage { StatusCode = HttpStatusCode.OK };
                    response.CACHE_CONTROL = TimeSpan.FromMinutes(30);
                    response.DATE = DateTime.UtcNow;
                    // An empty EXT value keeps the header present with no content.
                    response.EXT = string.Empty;
                    response.LOCATION = Location(device);
                    response.SERVER = Server;
                    response.ST = target;
                    // For example, UDN uuid:1 answering upnp:rootdevice gives USN
                    // uuid:1::upnp:rootdevice, while a search for uuid:1 itself gives just uuid:1.
                    response.USN = target == device.UDN ? device.UDN : $"{device.UDN}::{target}";
                    // A failed reply is dropped and the remaining devices are still answered.
                    try { await _udp.SendAsync(response.ToByteArray(), received.RemoteEndPoint, cancellationToken); }
                    catch (SocketException) { }
                }
            }
        }

        /// <summary>
        /// The search target a device answers with: the root device for ssdp:all and
        /// upnp:rootdevice, else its UDN, its device type or one of its service types; null when it
        /// does not match.
        /// </summary>
        private static string Matches(SsdpDevice device, string searchTarget)
        {
            // All three answer as upnp:rootdevice, so an ssdp:all search gets one reply per device
            // rather than one per service.
            if (searchTarget == SsdpSearchTarget.All || searchTarget == SsdpSearchTarget.RootDevice || searchTarget == SsdpSearchTarget.RootDeviceWindows)
                return SsdpSearchTarget.RootDevice;
            // Matching is exact and case-sensitive string equality.
            if (searchTarget == device.UDN || searchTarget == device.DeviceType || device.Services.Any(service => service.ServiceType == searchTarget))
                return searchTarget;
            return null;
        }

        private async Task Notify(SsdpDevice device, string subType)
        {
            var request = new SsdpRequestMessage { Method = SsdpConstants.MethodNotify, Resource = SsdpConstants.RequestGeneralResource };
            request.HOST = _endpoint.ToString();
            // Notices always advertise the root device, never the device type or its services.
            request.NT = SsdpSearchTarget.RootDevice;
            request.NTS = subType;
            request.USN = $"{device.UDN}::{SsdpSearchTarget.RootDevice}";
            // A byebye carries only NT, NTS and USN, with no location, server or cache time.
            if (subType == SsdpConstants.RequestSubTypeAvailable)
            {
                request.CACHE_CONTROL = TimeSpan.FromMinutes(30);
                request.LOCATION = Location(device);
                request.SERVER = Server;
            }
            // A host without a route to the group cannot advertise; searches are still answered.
            try { await _udp.SendAsync(request.ToByteArray(), _endpoint); }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private async Task ServeDescriptions(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                HttpListenerContext context;
                try { context = await _http.GetContextAsync(); }
                catch (Exception) { return; }

                var path = context.Request.Url.AbsolutePath;
                // Disposing the response sends it; with no status set, it goes out as 200.
                using var response = context.Response;
                // A path such as /abc is trimmed to abc and matched against device IDs, whereas
                // icons are matched on the untrimmed path, so an icon URL must be a path beginning
                // with a slash.
                if (Devices.GetDeviceByID(path.TrimStart('/')) is SsdpDevice device)
                {
                    response.ContentType = "text/xml";
                    using var body = new MemoryStream();
                    // The description's UrlBase uses the same host and port as the advertised
                    // location. It is serialized into memory first and then written in a single
                    // call.
                    DescriptionSerializer.Serialize(body, new SsdpDeviceRoot { UrlBase = $"http://{Host}:{Parameters.HttpPort}/", Device = device });
                    await response.OutputStream.WriteAsync(body.ToArray(), cancellationToken);
                }
                else if (Devices.GetIconByID(path) is SsdpDeviceIcon { Value: not null } icon)
                {
                    response.ContentType = icon.MimeType;
                    await response.OutputStream.WriteAsync(icon.Value, cancellationToken);
                }
                else response.StatusCode = (int)HttpStatusCode.NotFound;
            }
        }
    }
}
