/*
 * Sends JSON POST requests to the CCSACM endpoints of one database and deserializes the replies.
 * Each public method only chooses an endpoint name and a response type, then hands off to
 * sendRequest. sendRequest adds the access token given to the constructor, builds the URL, posts
 * the body and parses the result. The client owns its HttpClient and disposes it.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using dralaria.driver.diss.module.api.interfaces;
using dralaria.driver.diss.module.models;
using dralaria.driver.diss.module.models.repsonses;

namespace dralaria.driver.diss.module.api
{
	public class DissClient : IDissClient, IDisposable
	{
		private readonly HttpClient _httpClient;
		private readonly string _token;
		private readonly string _dbName;
		private bool _disposed = false;

		public DissClient(HttpClient httpClient, string token, string dbName)
		{
			_httpClient = httpClient;
			_token = token;
			_dbName = dbName;
		}

		public ValueTask<RootResponse> GetAllSiteUnits(GetAllSiteUnitsRequest request, CancellationToken token)
		{
			return sendRequest<GetAllSiteUnitsRequest, RootResponse>(request, "accessSystem", token);
		}

		public ValueTask<EventResponse> GetCardEvents(GetCardEventRequest request, CancellationToken token)
		{
			return sendRequest<GetCardEventRequest, EventResponse>(request, "accessEvent", token);
		}

		public ValueTask<DoorStateResponse> GetDoorStatus(GetDoorStatusRequest request, CancellationToken token)
		{
			return sendRequest<GetDoorStatusRequest, DoorStateResponse>(request, "accessSystem", token);
		}

		public ValueTask<AlarmStateResponse> GetAlarmListStatus(GetAlarmListStatusRequest request, CancellationToken token)
		{
			return sendRequest<GetAlarmListStatusRequest, AlarmStateResponse>(request, "accessAlarm", token);
		}

		public ValueTask<CommandResponse> LockUnlockDoor(LockUnlockDoorRequest request, CancellationToken token)
		{
			return sendRequest<LockUnlockDoorRequest, CommandResponse>(request, "accessSystem", token);
		}

		public ValueTask<CommandResponse> SetAccessMode(SetAccessModeRequest request, CancellationToken token)
		{
			return sendRequest<SetAccessModeRequest, CommandResponse>(request, "accessSystem", token);
		}

		private async ValueTask<TResponse> sendRequest<TRequest, TResponse>(TRequest request, string methodEndpoint, CancellationToken token)
		where TRequest : BaseRequest
		{
			// Fills the token only when it is null, so a token already set on the request is kept.
			request.AccessToken ??= _token;

			string endpoint = $"CCSACM/{methodEndpoint}?db={_dbName}";
			Uri requestUri = new Uri(_httpClient.BaseAddress!, endpoint);

			// IncludeFields serializes public fields as well as properties. Reading the reply
			// below uses the default options instead.
			string jsonRequest = JsonSerializer.Serialize(request, new JsonSerializerOptions { IncludeFields = true });

			HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, requestUri)
			{
				Content = new StringContent(jsonRequest, System.Text.Encoding.UTF8, "application/json")
			};

			HttpResponseMessage response = await _httpClient.SendAsync(httpRequest, token);
			// A non-success status throws HttpRequestException before the body is read.
			response.EnsureSuccessStatusCode();

			string jsonResponse = await response.Content.ReadAsStringAsync(token);

			TResponse result = JsonSerializer.Deserialize<TResponse>(jsonResponse)!;

			// Deserialize returns null when the reply is the JSON literal null. This check turns
			// that case into a JsonException.
			if (result == null)
			{
				throw new JsonException($"Failed to deserialize {typeof(TResponse).Name}." + "Result is null.");
			}

			return result;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Runs its body only once and only from Dispose(); a call with disposing false does
		/// nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing && !_disposed)
			{
				_httpClient.Dispose();
				_disposed = true;
			}
		}
	}
}
