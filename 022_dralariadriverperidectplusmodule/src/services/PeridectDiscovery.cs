/*
 * Resolves a device's MAC address from its IP address by sending a short UDP probe and waiting for
 * the reply on one shared socket. The constructor binds the socket and starts a background receive
 * loop. Each pending request is a TaskCompletionSource in a concurrent dictionary keyed by IP. The
 * loop matches each incoming datagram's sender against that dictionary and completes the entry
 * with the MAC it parses from the reply. When no reply arrives in time, Discovery removes its
 * entry and returns null. Dispose stops the loop and closes the socket.
 */
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Collections.Concurrent;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

#pragma warning disable IDE0063

namespace dralaria.driver.peridect_plus.module.services {
	internal sealed class PeridectDiscovery: IPeridectDiscovery, IDisposable {
		private readonly PeridectPlusOptions _options;
		private readonly ILogger _logger;
		private UdpClient _udpClient;
		private Memory<byte> _data;
		private IDictionary<IPAddress, TaskCompletionSource<PhysicalAddress>> _tasks;
		private CancellationTokenSource _cts;

		public PeridectDiscovery(
			IOptions<PeridectPlusOptions> options,
			ILogger<PeridectDiscovery> logger)
		{
			_options = options.Value;
			_logger = logger;
			_udpClient = new UdpClient();
			_udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.IpTimeToLive, true);
			// Replies come back to this same port, which is also the destination port of every
			// probe, so the receive loop reads them from this socket.
			_udpClient.Client.Bind(new IPEndPoint(IPAddress.Any, 30303));
			_data = new Memory<byte>(Encoding.Default.GetBytes("D"));
			_tasks = new ConcurrentDictionary<IPAddress, TaskCompletionSource<PhysicalAddress>>();
			_cts = new CancellationTokenSource();
			// The returned task is not awaited, so the loop keeps running until Dispose cancels
			// the token.
			receive(_cts.Token);
		}
		public async Task<PhysicalAddress?> Discovery(string ipAddress, CancellationToken token) {
			if (!IPAddress.TryParse(ipAddress, out var ip))
				return null;
			// A second call for an IP whose probe is still pending awaits the same task instead of
			// sending again.
			if (_tasks.TryGetValue(ip, out var existingTcs))
				return await existingTcs.Task;
			var tcs = new TaskCompletionSource<PhysicalAddress>();
			_tasks[ip] = tcs;
			try {
				_ = _udpClient.SendAsync(_data, new IPEndPoint(ip, 30303), token);
				// WhenAny does not throw when the delay is cancelled, so cancellation or timeout
				// both fall through to the finally block.
				_ = await Task.WhenAny(Task.Delay(_options.DiscoveryTimeout, token), tcs.Task);
			} finally {
				if (_tasks.ContainsKey(ip))
					_ = _tasks.Remove(ip);
				// This succeeds only if the receive loop has not already set a MAC, so true means
				// timeout or cancellation and the awaited task then yields null.
				if (tcs.TrySetResult(null!)) {
					_logger.LogWarning(Driver.LogId, "No response from {0}", ipAddress);
				}
			}
			return await tcs.Task;
		}

		private async Task receive(CancellationToken token) {
			while (!token.IsCancellationRequested) {
				try {
					var rx = await _udpClient.ReceiveAsync(token);
					var remoteIp = rx.RemoteEndPoint.Address;
					if (_tasks.TryGetValue(remoteIp, out var tcs)) {
						var data = Encoding.Default.GetString(rx.Buffer).Split($"{'\r'}{'\n'}");
						// The reply is split on CRLF, and the second line must contain six hex
						// pairs joined by ':' or '-', such as 00-1A-2B-3C-4D-5E. Other replies are
						// ignored, and the request times out.
						if ((data.Length >= 2) && PhysicalAddress.TryParse(Regex.Match(data[1].Trim(), "([0-9A-Fa-f]{2}[:-]){5}([0-9A-Fa-f]{2})").Value, out var mac)) {
							if (_tasks.ContainsKey(remoteIp))
								_ = _tasks.Remove(remoteIp);
							_ = tcs.TrySetResult(mac);
						}
					}
				} catch (Exception e) {
					// Errors are logged and the loop continues. After Dispose cancels the token,
					// the cancellation exception is logged once and the while condition ends the
					// loop.
					_logger.LogWarning(Driver.LogId, "Peridect discovery error: {0}", e);
				}
			}
		}
		public void Dispose() {
			// Cancelling before disposing the client lets the loop exit on the token.
			_cts.Cancel();
			_cts.Dispose();
			_udpClient.Dispose();
		}
	}
}
