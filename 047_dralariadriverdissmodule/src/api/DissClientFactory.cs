/*
 * Creates DissClient instances that share one cached access token. The constructor prepares the
 * Basic auth header from Login and Password. It starts with an empty token and the earliest
 * possible expiry. CreateDissClient refreshes the token when the auth context reports it invalid.
 * Each refresh posts AuthLogin and AuthPassword to gettoken. A semaphore with a second check makes
 * concurrent callers fetch only one token. Each client gets its own new HttpClient, which it then
 * owns.
 */
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using dralaria.driver.diss.module.api.interfaces;
using dralaria.driver.diss.module.models;
using dralaria.driver.diss.module.models.repsonses;

namespace dralaria.driver.diss.module.api
{
	internal class DissClientFactory : IDissClientFactory, IDisposable
	{
		private AuthContext _authContext;
		
		private readonly ConnectionSettings _conSettings;
		private readonly SemaphoreSlim _tokenLock = new SemaphoreSlim(1, 1);

		private bool _disposed = false;

		public DissClientFactory(ConnectionSettings connectionSettings)
		{
			_conSettings = connectionSettings;
			// For example, Login "a" and Password "b" give "a:b", encoded as "YTpi".
			_authContext = new AuthContext(
				AuthHeader: Convert.ToBase64String(Encoding.UTF8.GetBytes(_conSettings.Login + ":" + _conSettings.Password)),
				Token: string.Empty,
				TokenExpiry: DateTime.MinValue
			);
		}

		public async ValueTask<IDissClient> CreateDissClient()
		{
			ObjectDisposedException.ThrowIf(_disposed, this);

			// This is a fast path with no lock; refreshTokenAsync checks the token again under the
			// lock.
			if (!_authContext.IsTokenValid)
			{
				await refreshTokenAsync();
			}

			HttpClient client = createHttpClient();
			// The token string is copied into the client now, so a later refresh does not reach
			// clients created earlier.
			return new DissClient(client, _authContext.Token, _conSettings.DbName);
		}

		private HttpClient createHttpClient()
		{
			HttpClient client = new HttpClient();

			// The trailing slash lets relative endpoints such as "CCSACM/..." append to this base
			// instead of replacing part of it.
			client.BaseAddress = new Uri($"http://{_conSettings.Ip}:{_conSettings.Port}/");
			client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", _authContext.AuthHeader);

			client.DefaultRequestHeaders.Add("Accept", "application/json");

			return client;
		}

		private async Task refreshTokenAsync()
		{
			await _tokenLock.WaitAsync();

			try
			{
				// Callers that waited on the lock while another caller refreshed find a valid
				// token here and send no second request.
				if (!_authContext.IsTokenValid)
				{
					GetTokenResponse response = await getNewToken();

					// Replaces the whole context with a copy that keeps AuthHeader and changes
					// only the token and expiry.
					this._authContext = _authContext with
					{
						Token = response.AccessToken,
						TokenExpiry = response.ExpiredTime,
					};
				}
			}
			finally
			{
				_tokenLock.Release();
			}
		}

		private async ValueTask<GetTokenResponse> getNewToken()
		{
			// The trailing slash after CCSACM makes "gettoken?..." resolve inside that segment.
			// Without it, "gettoken" would replace "CCSACM" in the path.
			Uri baseAddress = new Uri($"http://{_conSettings.Ip}:{_conSettings.Port}/CCSACM/");

			using HttpClient tempClient = new HttpClient
			{
				BaseAddress = baseAddress,
			};

			tempClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", _authContext.AuthHeader);

			// The POST body is empty; all credentials travel in the query string.
			StringContent content = new StringContent(string.Empty);

			string url = $"""
			gettoken?db={_conSettings.DbName}&uid={Uri.EscapeDataString(_conSettings.AuthLogin)}&pwd={Uri.EscapeDataString(_conSettings.AuthPassword)}
			""";

			HttpResponseMessage response = await tempClient.PostAsync(url, content);
			response.EnsureSuccessStatusCode();

			string dataStringResult = await response.Content.ReadAsStringAsync();

			// A JSON null reply becomes an InvalidOperationException.
			return JsonSerializer.Deserialize<GetTokenResponse>(dataStringResult)
				?? throw new InvalidOperationException("Broken token structure");
		}

		public void Dispose()
		{
			// Releases only the semaphore; HttpClients handed to DissClient instances are disposed
			// by those clients.
			if (!_disposed)
			{
				_tokenLock?.Dispose();
				_disposed = true;
			}
		}
	}
}
