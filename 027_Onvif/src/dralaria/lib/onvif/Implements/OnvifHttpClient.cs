/*
 * Sends SOAP and JSON requests through one HttpClient that authenticates with a NetworkCredential
 * and is rebuilt on demand. PostCommand asks OnvifCommandsBuilder to turn an operation and its
 * argument into a SOAP envelope, adding the credential and the given time when requested.
 * PostRequestAsync then posts that envelope and deserializes the reply into T. Every proxy holding
 * this instance shares the same client and handler. SetCredential and Dispose set the client to
 * null, and the next post rebuilds it through CreateHttpClient with the current credential.
 */
using dralaria.lib.onvif.Onvif.Services.Recordings;
using Onvif.Services;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.lib.onvif.Implements
{
	public class OnvifHttpClient : IDisposable
	{
		
		NetworkCredential _netWorkCredential;
		private HttpClientHandler _msgHandler;
		private HttpClient _httpClient;

		public OnvifHttpClient(NetworkCredential credential)
		{
			// This limit is set on ServicePointManager for the whole process, so it affects every
			// connection in the application, not only this client.
			ServicePointManager.DefaultConnectionLimit = 5;
			_netWorkCredential = credential;
			// PreAuthenticate makes the handler send the credentials with later requests once the
			// first challenge has been answered.
			_msgHandler = new HttpClientHandler() { Credentials = credential, PreAuthenticate = true };
			_httpClient = new HttpClient(_msgHandler);
			_httpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));
			_httpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("deflate"));
			// Asks the server to close the connection after each reply, and skips the 100-continue
			// handshake before the body is sent.
			_httpClient.DefaultRequestHeaders.Add("Connection", "close");
			_httpClient.DefaultRequestHeaders.ExpectContinue = false;
		}

		public void SetCredential(NetworkCredential credential)
		{
			_netWorkCredential = credential;
			// Drops the current client, so later requests from this instance build one with the
			// new credentials.
			_httpClient?.Dispose();
			_httpClient = null;
		}

		public NetworkCredential Credential => _netWorkCredential;

		public Task<T> PostCommand<T>(MethodInfo commandInfo, object commandArg, string xAddrUri, DateTime time, CancellationToken token, bool useCredenrial = true)
		{
			// When useCredenrial is false, no credential reaches the command builder, so the
			// envelope carries no authentication data.
			var request = OnvifCommandsBuilder.PrepareCommand(commandInfo, commandArg, xAddrUri, useCredenrial ? _netWorkCredential : null, time);
			return PostRequestAsync<T>(request, token, GetUri(xAddrUri));
		}

		/// <summary>
		/// Only called after Dispose or SetCredential nulled the client; it replaces the handler
		/// and its stored credentials.
		/// </summary>
		private HttpClient CreateHttpClient()
		{
			_msgHandler?.Dispose();
			_msgHandler = new HttpClientHandler() { Credentials = _netWorkCredential, PreAuthenticate = true };
			var client = new HttpClient(_msgHandler);
			client.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));
			client.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("deflate"));
			client.DefaultRequestHeaders.Add("Connection", "close");
			client.DefaultRequestHeaders.ExpectContinue = false;
			return client;
		}

		public async Task<T> PostRequestAsync<T>(string request, CancellationToken token, Uri uri)
		{
			using (var content = new StringContent(request, Encoding.UTF8))
			{
				content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/soap+xml; charset=utf-8");
				//Set Content-Type			
				if (_httpClient == null)
					_httpClient = CreateHttpClient();
#pragma warning disable IDE0067 // Dispose objects before losing scope
				// If SetCredential or Dispose has set the client to null, the check just above
				// rebuilds it first, so the instance keeps working after either call.
				var response = await _httpClient.PostAsync(uri, content, token).ConfigureAwait(false);
#pragma warning restore IDE0067 // Dispose objects before losing scope

				// Only a null response returns default. Any status code, success or not, goes on
				// to deserialization.
				if (response == null)
				{
					return (T)default;
				}
				using (var respContent = response.Content)
				{
					var responseBody = await respContent.ReadAsStringAsync().ConfigureAwait(false);
					// SoapSerializator parses the SOAP body string into T.
					return global::Onvif.SoapSerializator.DeserializeOnvifDataResponse<T>(responseBody);
				}
			}

		}
		public async Task<T> PostJsonRequestAsync<T>(string request, CancellationToken token, Uri uri)
		{
			using (var content = new StringContent(request, Encoding.UTF8))
			{
				content.Headers.ContentType = new MediaTypeHeaderValue("application/json")
				{
					CharSet = "utf-8"
				};
				if (_httpClient == null)
					_httpClient = CreateHttpClient();
				var response = await _httpClient.PostAsync(uri, content, token).ConfigureAwait(false);

				using (var respContent = response.Content)
				{
					var result = await respContent.ReadAsStringAsync().ConfigureAwait(false);
					// Uses System.Text.Json with default options, so JSON property names must
					// match the C# names exactly, including letter case.
					return System.Text.Json.JsonSerializer.Deserialize<T>(result);
				}
			}
		}
		private Uri GetUri(string xAddr)
		{
			// Throws UriFormatException when the address is not a valid absolute URI.
			return new Uri(xAddr);
		}
		public void Dispose()
		{
			// Both objects are set to null so that a later post rebuilds them instead of using
			// disposed ones.
			_httpClient?.Dispose();
			_httpClient = null;
			_msgHandler?.Dispose();
			_msgHandler = null;
		}
	}
}
