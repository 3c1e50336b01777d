/*
 * Performs SSDP discovery over UDP. SearchAsync sends one M-SEARCH from an ephemeral local port
 * and collects every parseable answer until the timeout elapses. SearchDevicesAsync builds on it
 * by fetching and deserializing the XML description at each distinct LOCATION over HTTP. The
 * endpoint and local interface are fixed at construction, and every search opens its own socket
 * and HTTP client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Brivimex.SSDP
{
    /// <summary>
    /// Sends an M-SEARCH to the SSDP endpoint and gathers the answers that arrive until the
    /// timeout; SearchDevicesAsync also reads each answering device's description from its
    /// LOCATION.
    /// </summary>
    public class SsdpClient : ISsdpClient
    {
        /// <summary>
        /// Built once and shared by all instances, because constructing an XmlSerializer is costly.
        /// </summary>
        private static readonly XmlSerializer DescriptionSerializer = new XmlSerializer(typeof(SsdpDeviceRoot));
        private readonly IPEndPoint _endpoint;
        private readonly IPAddress _localAddress;

        /// <summary>
        /// endpoint is where searches are sent, the standard multicast group when null;
        /// localAddress picks the interface multicast searches leave by.
        /// </summary>
        public SsdpClient(IPEndPoint endpoint = null, IPAddress localAddress = null)
        {
            _endpoint = endpoint ?? SsdpConstants.MulticastEndpointIPv4;
            _localAddress = localAddress;
        }

        public async Task<IList<SsdpSearchResult>> SearchAsync(string searchTarget, TimeSpan? timeout = default)
        {
            var wait = timeout ?? SsdpConstants.DiscoverTimeoutDefault;
            var request = new SsdpRequestMessage { Method = SsdpConstants.MethodMSearch, Resource = SsdpConstants.RequestGeneralResource };
            request.HOST = _endpoint.ToString();
            request.MAN = SsdpConstants.RequestManDiscover;
            // MX is the whole seconds of the wait, at least 1: a 2.7 s wait gives MX 2, and a 0.5
            // s wait truncates to 0 and is raised to 1.
            request.MX = TimeSpan.FromSeconds(Math.Max(1, (int)wait.TotalSeconds));
            request.ST = searchTarget;

            // Port 0 lets the OS pick a free port; answers are sent back unicast to this port, so
            // the same socket both sends and receives.
            using var udp = new UdpClient(new IPEndPoint(_localAddress ?? IPAddress.Any, 0));
            udp.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, SsdpConstants.MulticastTTL);
            // Without a local address, the OS chooses the interface the multicast leaves by.
            if (_localAddress is not null)
                udp.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, _localAddress.GetAddressBytes());
            await udp.SendAsync(request.ToByteArray(), _endpoint);

            var result = new List<SsdpSearchResult>();
            // The source cancels itself once the wait elapses, which ends the receive loop below;
            // the total listening time is therefore the wait, no matter how many answers arrive.
            using var cancellation = new CancellationTokenSource(wait);
            while (true)
            {
                UdpReceiveResult received;
                try { received = await udp.ReceiveAsync(cancellation.Token); }
                catch (OperationCanceledException) { break; }
                // Datagrams that do not parse are dropped silently, while duplicate answers from
                // one device are all kept.
                if (SsdpResponseMessage.TryParse(received.Buffer, out var response))
                    result.Add(new SsdpSearchResult { Address = received.RemoteEndPoint.Address, Response = response });
            }
            return result;
        }

        /// <summary>
        /// One result per description location; a description that cannot be read is skipped.
        /// </summary>
        public async Task<IList<SsdpDeviceSearchResult>> SearchDevicesAsync(string searchTarget, TimeSpan? timeout = default)
        {
            var answers = await SearchAsync(searchTarget, timeout);
            // The same timeout bounds each description request separately, so the whole call can
            // take up to the wait plus one wait per location.
            using var http = new HttpClient { Timeout = timeout ?? SsdpConstants.DiscoverTimeoutDefault };
            var result = new List<SsdpDeviceSearchResult>();
            // Answers without a LOCATION are skipped, and only the first answer for each LOCATION
            // is fetched. For example, answers with locations A, A and B cause two fetches, and
            // the result keeps the address of the first A answer.
            foreach (var answer in answers.Where(answer => answer.Response.LOCATION.IsNotNullOrWhitespace()).GroupBy(answer => answer.Response.LOCATION).Select(group => group.First()))
            {
                try
                {
                    await using var description = await http.GetStreamAsync(answer.Response.LOCATION);
                    result.Add(new SsdpDeviceSearchResult { Address = answer.Address, Device = (SsdpDeviceRoot)DescriptionSerializer.Deserialize(description) });
                }
                catch (Exception e) when (e is HttpRequestException or InvalidOperationException or TaskCanceledException or IOException) { }
            }
            return result;
        }
    }
}
