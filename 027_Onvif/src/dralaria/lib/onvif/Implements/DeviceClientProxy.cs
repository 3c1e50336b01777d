/*
 * Calls device-management operations on one ONVIF device whose service address is fixed when the
 * proxy is built. Each method names a Device contract operation through a lambda, builds that
 * operation's request object and hands both to the shared OnvifHttpClient, which posts a SOAP
 * message to DeviceXAddr. Most calls take the device's clock as a DateTime. GetSystemUtcTime is
 * the call that produces that value, so its result is what the other calls expect to receive.
 */
using System.Net.WebSockets;
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Onvif.Services;

namespace dralaria.lib.onvif.Implements
{
	public  class DeviceClientProxy
	{
		private readonly string _ip;
		private readonly int _port;
		private readonly OnvifHttpClient _httpClient;
		private string _deviceXAddr;
		/// <summary>
		/// This field is public, static and writable, so changing it affects every proxy built
		/// afterwards. Only its scheme and path carry over, because the constructor replaces the
		/// host and the port.
		/// </summary>
		public static string OnvifDeviceUri = "http:/onvif/device_service";

        public DeviceClientProxy(string ip, int port, OnvifHttpClient client)
		{
			_ip = ip;
			_port = port;
			UriBuilder builder = new UriBuilder(OnvifDeviceUri);
			// A port of zero or below falls back to 80. For example, 0 becomes port 80 and 8080 is
			// kept.
			builder.Port = port > 0 ? port : 80;
			builder.Host = ip;
			_deviceXAddr = builder.Uri.ToString();
			_httpClient = client;
		}
		public string DeviceXAddr => _deviceXAddr;
		public Task<Capabilities> GetCapabilities(DateTime deviceTime, CancellationToken token = default(CancellationToken))
		{
			// Unlike the other calls, this one runs inside Task.Run with the token, so a token
			// that is already cancelled stops it before the request starts. Only the Capabilities
			// part of the reply is returned.
			return Task.Run(async () =>
			{
				var getCmd = SymbolExtensions.GetMethodInfo<Device, GetCapabilitiesResponse>(device => device.GetCapabilities(null));
				// Asks for a single category holding its default value.
				var arg = new GetCapabilitiesRequest(new[] { new CapabilityCategory() });
				var response = await _httpClient.PostCommand<GetCapabilitiesResponse>(getCmd, arg, DeviceXAddr, deviceTime, token).ConfigureAwait(false);
				return response.Capabilities;
			}, token);
		}

		public Task<DateTime> GetSystemUtcTime(CancellationToken token = default(CancellationToken))
		{
			return Task.Run(async () =>
			{
				var getCmd = SymbolExtensions.GetMethodInfo<Device, GetSystemDateAndTimeResponse>(device => device.GetSystemDateAndTime(null));
				var arg = new GetSystemDateAndTimeRequest();
				// Sent without credentials (the last argument is false) and stamped with the local
				// clock in UTC, because this call is the one that fetches the device's own time.
				var response = await _httpClient.PostCommand<GetSystemDateAndTimeResponse>(getCmd, arg, DeviceXAddr, DateTime.Now.ToUniversalTime(), token, false).ConfigureAwait(false);
				// OnvifHelpers converts the device's UTC date-time structure into a DateTime.
				return OnvifHelpers.ToDateTime(response.SystemDateAndTime.UTCDateTime);
			}, token);
		}

		public Task<GetDeviceInformationResponse> GetDeviceInformation(DateTime deviceTime, CancellationToken token = default(CancellationToken))
		{
			MethodInfo getCmd = SymbolExtensions.GetMethodInfo<Device, GetDeviceInformationResponse>(device => device.GetDeviceInformation(null));
			GetDeviceInformationRequest arg = new GetDeviceInformationRequest();
			return _httpClient.PostCommand<GetDeviceInformationResponse>(getCmd, arg, DeviceXAddr, deviceTime, token);
		}

		public Task<GetServicesResponse> GetDeviceServices(DateTime  deviceTime, CancellationToken token = default(CancellationToken))
		{
			MethodInfo getCmd = SymbolExtensions.GetMethodInfo<Device, GetServicesResponse>(device => device.GetServices(null));
			// IncludeCapability asks the device to put each service's capabilities into the reply.
			GetServicesRequest arg = new GetServicesRequest { IncludeCapability = true };
			return _httpClient.PostCommand<GetServicesResponse>(getCmd, arg, DeviceXAddr, deviceTime, token);
		}

		public Task<GetServiceCapabilitiesResponse> GetServiceCapabilities(DateTime deviceTime, CancellationToken token = default(CancellationToken))
		{
			MethodInfo getCmd = SymbolExtensions.GetMethodInfo<Device, GetServiceCapabilitiesResponse>(device => device.GetServiceCapabilities(null));
			GetServiceCapabilitiesRequest arg = new GetServiceCapabilitiesRequest();
			return _httpClient.PostCommand<GetServiceCapabilitiesResponse>(getCmd, arg, DeviceXAddr, deviceTime, token);
		}
	}
}
