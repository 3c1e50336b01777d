/*
 * Talks to the server over one HttpClient. Login posts form credentials, stores the returned
 * bearer token and puts it, plus the customer and partition headers, on the client's default
 * headers, so every later request carries them. Every request after that builds its URI from the
 * base URL Login saved, so Login has to run first. Reads go to query endpoints with $filter,
 * $orderby and $top options; writes go either to a SaveChanges endpoint or, for device control, to
 * a device-server endpoint with a doubly serialized body. HTTP and parsing errors are caught,
 * logged and turned into empty lists, null, 0 or false.
 */
using dralaria.driver.vault.module.consts;
using Microsoft.Extensions.Logging;
using System.Net;
using System.Net.Http.Headers;
using System.Text;

namespace dralaria.driver.vault.module.api
{
    public partial class VaultClient : IVaultClient
    {
        private readonly ILogger<VaultClient> _logger;
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Set only by a successful Login and cleared by Logout; PingAsync treats null or empty as
        /// not logged in.
        /// </summary>
        private string _bearerToken;
        /// <summary>
        /// Base address with trailing slashes removed, set at the start of Login even when that
        /// login then fails.
        /// </summary>
        private string _url;
        /// <summary>
        /// A fresh GUID per instance, sent as ClientId in every ControlDevice envelope, so all
        /// commands from one instance share it.
        /// </summary>
        private readonly string _clientId;
        /// <summary>
        /// Both default to "1" and reach the server only as headers written by Login, so they must
        /// be set before it.
        /// </summary>
        private string _customerId = "1";
        private string _partitionId = "1";

        public VaultClient(
            ILogger<VaultClient> logger,
            HttpClient httpClient)
        {
            _logger = logger;
            _httpClient = httpClient;
            _clientId = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Only stores the values; calling this after Login changes nothing on the wire until Login
        /// runs again.
        /// </summary>
        public void SetCustomerInfo(string customerId, string partitionId)
        {
            _customerId = customerId;
            _partitionId = partitionId;
        }

        public async Task<bool> Login(string url, string login, string pass, string grantType, CancellationToken token)
        {
            // TrimEnd strips every trailing '/', so a base ending in slashes joins cleanly with
            // the paths below, which all start with '/'.
            _url = url.TrimEnd('/');
            var requestUri = _url + "/vaultnext/token";
            _logger.LogInformation(VaultConsts.LogId, "Attempting to login to {RequestUri}", requestUri);

            try
            {
                // The token request is a url-encoded form with username, password and grant_type
                // fields.
                var content = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("username", login),
                    new KeyValuePair<string, string>("password", pass),
                    new KeyValuePair<string, string>("grant_type", grantType)
                });

                var response = await _httpClient.PostAsync(requestUri, content, token);

                if (!response.IsSuccessStatusCode)
                {
                    _logger.LogError(VaultConsts.LogId, "Login failed. StatusCode: {StatusCode}, Reason: {ReasonPhrase}", response.StatusCode, response.ReasonPhrase);
                    return false;
                }

                var responseString = await response.Content.ReadAsStringAsync();
                // A body that is not valid JSON throws here and the catch returns false; a body
                // with no access token leaves AccessToken null or empty and fails the check below.
                var tokenResponse = System.Text.Json.JsonSerializer.Deserialize<TokenResponse>(responseString);

                if (string.IsNullOrEmpty(tokenResponse?.AccessToken))
                {
                    _logger.LogError(VaultConsts.LogId, "Login failed: Access token was not found in the response.");
                    return false;
                }

                _bearerToken = tokenResponse.AccessToken;
                // Set on DefaultRequestHeaders, so the token goes with every later request sent
                // through this HttpClient.
                _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _bearerToken);
                // TryAddWithoutValidation does not replace an existing value, so earlier values
                // are removed first.
                _httpClient.DefaultRequestHeaders.Remove("COGITO_CUSTOMER_ID");
                _httpClient.DefaultRequestHeaders.Remove("COGITO_PARTITION_ID");
                _httpClient.DefaultRequestHeaders.TryAddWithoutValidation("COGITO_CUSTOMER_ID", _customerId);
                _httpClient.DefaultRequestHeaders.TryAddWithoutValidation("COGITO_PARTITION_ID", _partitionId);

                _logger.LogInformation(VaultConsts.LogId, "Login successful.");
                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError(VaultConsts.LogId, ex, "An exception occurred during login.");
                return false;
            }
        }

        public async Task<List<User>> GetUsers(CancellationToken token)
        {
            // $top=1000 caps the result at 1000 users; they are read from the body's Results
            // array, and a body without Results gives an empty list.
            var requestUri = _url + "/vaultnext/breeze/Cogito/GetUsers?$top=1000";
            try
            {
                var response = await _httpClient.GetAsync(requestUri, token);
                if (!response.IsSuccessStatusCode)
                {
                    return new List<User>();
                }
                var stream = await response.Content.ReadAsStreamAsync();
                using var jsonDocument = await System.Text.Json.JsonDocument.ParseAsync(stream);
                if (jsonDocument.RootElement.TryGetProperty("Results", out var resultsElement))
                {
                    return System.Text.Json.JsonSerializer.Deserialize<List<User>>(resultsElement.GetRawText());
                }
                return new List<User>();
            }
            catch (Exception ex)
            {
                _logger.LogError(VaultConsts.LogId, ex, "Failed to get users.");
                return new List<User>();
            }
        }

        public async Task<List<ControllerDto>> GetAllControllers(CancellationToken token)
        {
            // Asks for the setup tree from the AllSites node with id 0 and keeps only its
            // Controllers list; a null response or list becomes empty.
            var requestUri = _url + "/vaultnext/breeze/Cogito/GetSetupTreeData?nodeType=AllSites&nodeId=0";
            _logger.LogDebug(VaultConsts.LogId, "Requesting all controllers: {RequestUri}", requestUri);

            try
            {
                var response = await _httpClient.GetAsync(requestUri, token);
                if (!response.IsSuccessStatusCode)
                {
                    _logger.LogWarning(VaultConsts.LogId, "Failed to get controllers. StatusCode: {Code}", response.StatusCode);
                    return new List<ControllerDto>();
                }

                var jsonString = await response.Content.ReadAsStringAsync();
                var setupTreeResponse = System.Text.Json.JsonSerializer.Deserialize<SetupTreeResponse>(jsonString);

                return setupTreeResponse?.Controllers ?? new List<ControllerDto>();
            }
            catch (Exception ex)
            {
                _logger.LogError(VaultConsts.LogId, ex, "Exception in GetAllControllers.");
                return new List<ControllerDto>();
            }
        }

        public Task<List<DeviceDto>> GetAccessPointsForController(int controllerId, CancellationToken token)
        {
            // The three device getters differ only in the endpoint name they pass to
            // GetDevicesForController.
            return GetDevicesForController(controllerId, "GetAccessPointsWithoutUsed", token);
        }

        public Task<List<DeviceDto>> GetInputsForController(int controllerId, CancellationToken token)
        {
            return GetDevicesForController(controllerId, "GetInputsWithoutUsed", token);
        }

        public Task<List<DeviceDto>> GetOutputsForController(int controllerId, CancellationToken token)
        {
            return GetDevicesForController(controllerId, "GetOutputsWithoutUsed", token);
        }

        private async Task<List<DeviceDto>> GetDevicesForController(int controllerId, string endpointName, CancellationToken token)
        {
            // Example: controllerId 7 with GetInputsWithoutUsed gives
            // .../GetInputsWithoutUsed?$filter=DeviceId%20eq%207, with the spaces already
            // percent-encoded.
            var requestUri = $"{_url}/vaultnext/breeze/Cogito/{endpointName}?$filter=DeviceId%20eq%20{controllerId}";
            _logger.LogDebug(VaultConsts.LogId, "Requesting devices from endpoint '{Endpoint}': {RequestUri}", endpointName, requestUri);

            try
            {
                var response = await _httpClient.GetAsync(requestUri, token);
                if (!response.IsSuccessStatusCode)
                {
                    // 404 counts as no devices and returns empty without a warning; other failure
                    // statuses are logged first.
                    if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        return new List<DeviceDto>();
                    }
                    _logger.LogWarning(VaultConsts.LogId, "Failed to get devices from {Endpoint} for controller {Id}. StatusCode: {Code}",
                        endpointName, controllerId, response.StatusCode);
                    return new List<DeviceDto>();
                }

                var responseJson = await response.Content.ReadAsStringAsync();
                // This endpoint's body is read as a bare array, not from a Results property as in
                // GetUsers.
                return System.Text.Json.JsonSerializer.Deserialize<List<DeviceDto>>(responseJson) ?? new List<DeviceDto>();
            }
            catch (Exception ex)
            {
                _logger.LogError(VaultConsts.LogId, ex, "Exception in GetDevicesForController for endpoint {Endpoint}", endpointName);
                return new List<DeviceDto>();
            }
        }

        public async ValueTask<bool> ControlDevice(int entityId, int apiEntityType, int actionId, int duration, CancellationToken token)
        {
            // Commands go to a device-server path under the base URL instead of the query API used
            // by the other calls.
            var requestUri = _url + "/DeviceService/localhost/api/DeviceServer/ProcessMessage";
            // The inner message is an array with one command; EntityIds is the id followed by a
            // comma, so entityId 42 becomes "42,".
            var commandList = new[]
            {
                new { EntityType = 2, Message = new { Type = apiEntityType, EntityIds = $"{entityId},", Action = actionId, EntityDuration = duration, ControlOnAllPages = false, ControlFilter = (object)null, ControlSource = 1 } }
            };
            // The inner array is serialized to text and carried as the MessageString of the outer
            // envelope.
            var innerJsonString = System.Text.Json.JsonSerializer.Serialize(commandList);

            var outerCommand = new
            {
                ClientId = _clientId,
                TimeOfLastReceivedMessage = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                MessageIndex = 10,
                MessageType = 1,
                MessageString = innerJsonString
            };

            var outerJsonString = System.Text.Json.JsonSerializer.Serialize(outerCommand);
            // Serializing the already serialized envelope turns it into a JSON string literal, so
            // the body is a quoted, escaped string rather than an object: {"A":1} would go out as
            // "{\"A\":1}".
            var finalJsonString = System.Text.Json.JsonSerializer.Serialize(outerJsonString);
            var content = new StringContent(finalJsonString, Encoding.UTF8, "application/json");

            using var request = new HttpRequestMessage(HttpMethod.Post, requestUri);
            request.Content = content;
            // Origin and Referer are added to this request only, on top of the default
            // authorization and customer headers.
            request.Headers.Add("Origin", _url);
            request.Headers.Add("Referer", _url + "/Vaultnext/");

            _logger.LogInformation(VaultConsts.LogId, "Sending real API command to DeviceServer. EntityId: {EntityId}, EntityType: {EntityType}, ActionId: {ActionId}", entityId, apiEntityType, actionId);

            try
            {
                using var response = await _httpClient.SendAsync(request, token);
                if (!response.IsSuccessStatusCode)
                {
                    var errorContent = await response.Content.ReadAsStringAsync(token);
                    _logger.LogError(VaultConsts.LogId, "DeviceServer Command failed. Status: {StatusCode}, Body: {Body}", response.StatusCode, errorContent);
                }
                // The result is the status outcome alone; on failure the response body is read
                // just for the log.
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                _logger.LogError(VaultConsts.LogId, ex, "Exception while sending POST command to DeviceServer.");
                return false;
            }
        }

        public async Task<List<DeviceLogEvent>> GetEventsBatch(long lastEventId, int batchSize, CancellationToken token)
        {
            // Id gt lastEventId, ascending order and $top=batchSize give the next events after a
            // cursor: lastEventId 100 with batchSize 50 returns up to 50 events with Id above 100,
            // lowest first, so the caller can move the cursor to the last Id returned.
            var requestUri = $"{_url}/vaultnext/breeze/Cogito/GetDeviceLogTable?" +
                             $"$filter=Id gt {lastEventId}&$orderby=Id asc" +
                             $"&$top={batchSize}";

            _logger.LogDebug(VaultConsts.LogId, "Polling for alarms batch since ID {LastEventId}", lastEventId);

            try
            {
                var response = await _httpClient.GetAsync(requestUri, token);
                if (!response.IsSuccessStatusCode)
                {
                    _logger.LogWarning(VaultConsts.LogId, "Failed to get device logs batch. StatusCode: {Code}", response.StatusCode);
                    return new List<DeviceLogEvent>();
                }

                var jsonString = await response.Content.ReadAsStringAsync();
                // Read as a bare array; null JSON, a failure status or an exception all give an
                // empty list, the same as when there are no new events.
                var logs = System.Text.Json.JsonSerializer.Deserialize<List<DeviceLogEvent>>(jsonString);

                return logs ?? new List<DeviceLogEvent>();
            }
            catch (Exception ex)
            {
                _logger.LogError(VaultConsts.LogId, ex, "Exception while polling for alarms batch.");
                return new List<DeviceLogEvent>();
            }
        }

        public async Task<DeviceLogEvent> GetLastEventState(int entityId, CancellationToken token, params int[] eventIds)
        {
            // With no event ids the or-group in the filter would be empty, so the call returns
            // null before sending anything.
            if (eventIds == null || eventIds.Length == 0)
            {
                _logger.LogWarning(VaultConsts.LogId, "GetLastEventState called with no eventIds to filter.");
                return null;
            }
            // Example: entityId 12 with eventIds 5 and 7 gives $filter=(EntityId eq 12) and
            // (EventId eq 5 or EventId eq 7), newest DeviceTS first, top 1, so the result is the
            // latest event of those kinds for that entity.
            var eventFilterParts = eventIds.Select(id => $"EventId eq {id}");
            var eventFilter = string.Join(" or ", eventFilterParts);

            var requestUri = $"{_url}/vaultnext/breeze/Cogito/GetDeviceLogTable?" +
                             $"$filter=(EntityId eq {entityId}) and ({eventFilter})" +
                             $"&$orderby=DeviceTS desc" +
                             $"&$top=1";

            _logger.LogDebug(VaultConsts.LogId, "Requesting last state for EntityId {EntityId}: {RequestUri}", entityId, requestUri);

            try
            {
                var response = await _httpClient.GetAsync(requestUri, token);
                if (!response.IsSuccessStatusCode)
                {
                    _logger.LogWarning(VaultConsts.LogId, "Failed to get last event state for EntityId {EntityId}. StatusCode: {Code}",
                        entityId, response.StatusCode);
                    return null;
                }

                var jsonString = await response.Content.ReadAsStringAsync();
                var eventList = System.Text.Json.JsonSerializer.Deserialize<List<DeviceLogEvent>>(jsonString);

                // Null when the list is null or nothing matched.
                return eventList?.FirstOrDefault();
            }
            catch (Exception ex)
            {
                _logger.LogError(VaultConsts.LogId, ex, "Exception in GetLastEventState for EntityId {EntityId}.", entityId);
                return null;
            }
        }

        public async Task<long> GetLastAlarmId(CancellationToken token)
        {
            // Ordering by Id descending with $top=1 gets the highest event id, a starting cursor
            // for GetEventsBatch.
            var requestUri = _url + $"/vaultnext/breeze/Cogito/GetDeviceLogTable?$top=1&$orderby=Id desc";
            _logger.LogDebug(VaultConsts.LogId, "Fetching last alarm ID...");

            try
            {
                var response = await _httpClient.GetAsync(requestUri, token);
                if (!response.IsSuccessStatusCode)
                {
                    _logger.LogWarning(VaultConsts.LogId, "Failed to get last alarm ID. StatusCode: {Code}", response.StatusCode);
                    return 0;
                }

                var jsonString = await response.Content.ReadAsStringAsync();
                using var jsonDocument = System.Text.Json.JsonDocument.Parse(jsonString);

                // Both body shapes are accepted: an object with a Results array, or a bare array.
                if (jsonDocument.RootElement.TryGetProperty("Results", out var resultsElement))
                {
                    var alarms = System.Text.Json.JsonSerializer.Deserialize<List<DeviceLogEvent>>(resultsElement.GetRawText());
                    // 0 stands for no events as well as for a failed request or an exception.
                    return alarms?.FirstOrDefault()?.Id ?? 0;
                }
                else
                {
                    var alarms = System.Text.Json.JsonSerializer.Deserialize<List<DeviceLogEvent>>(jsonString);
                    return alarms?.FirstOrDefault()?.Id ?? 0;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(VaultConsts.LogId, ex, "Exception while fetching last alarm ID.");
                return 0;
            }
        }

        public bool Logout()
        {
            // Clears the token and the Authorization header; the customer and partition headers
            // stay until the next Login replaces them.
            _bearerToken = null;
            _httpClient.DefaultRequestHeaders.Authorization = null;
            _logger.LogInformation(VaultConsts.LogId, "Client logged out.");
            return true;
        }

        public async Task<bool> PingAsync(CancellationToken token)
        {
            // The stored token is checked first, so before any successful Login or after Logout
            // this returns false without a request.
            if (string.IsNullOrEmpty(_bearerToken))
            {
                _logger.LogWarning(VaultConsts.LogId, "Ping failed: not logged in.");
                return false;
            }

            // A one-user query serves as the liveness check; any success status counts as
            // reachable.
            var requestUri = _url + "/vaultnext/breeze/Cogito/GetUsers?$top=1";
            try
            {
                var response = await _httpClient.GetAsync(requestUri, token);
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                _logger.LogError(VaultConsts.LogId, ex, "Ping failed with an exception.");
                return false;
            }
        }

        public Task<SaveChangesResponse> SaveUser(UserForSave user, CancellationToken token)
        {
            // Both save methods send through the generic SaveChanges with a single entity.
            return SaveChanges(user, token);
        }

        public Task<SaveChangesResponse> SaveCard(CardForSave card, CancellationToken token)
        {
            return SaveChanges(card, token);
        }

        public async Task<User> FindUserByExternalId(string externalId, CancellationToken token)
        {
            // The external id goes inside single quotes in the filter; no match or a failed read
            // gives null from FirstOrDefault.
            var users = await GetList<User>($"GetUsers?$filter=ExternalId eq '{externalId}'&$top=1", token);
            return users.FirstOrDefault();
        }

        public async Task<Card> FindCardByExternalId(string externalId, CancellationToken token)
        {
            var cards = await GetList<Card>($"GetCards?$filter=ExternalId eq '{externalId}'&$top=1", token);
            return cards.FirstOrDefault();
        }

        /// <summary>
        /// Reads a list that the server wraps in "Results"; a failure gives an empty list.
        /// </summary>
        private async Task<List<T>> GetList<T>(string query, CancellationToken token)
        {
            try
            {
                // query is appended to the same query-API base that the other readers use.
                var response = await _httpClient.GetAsync($"{_url}/vaultnext/breeze/Cogito/{query}", token);
                if (!response.IsSuccessStatusCode)
                {
                    return new List<T>();
                }
                using var jsonDocument = System.Text.Json.JsonDocument.Parse(await response.Content.ReadAsStringAsync(token));
                // A missing Results property and a null deserialization both give an empty list.
                return jsonDocument.RootElement.TryGetProperty("Results", out var resultsElement)
                    ? System.Text.Json.JsonSerializer.Deserialize<List<T>>(resultsElement.GetRawText()) ?? new List<T>()
                    : new List<T>();
            }
            catch (Exception ex)
            {
                _logger.LogError(VaultConsts.LogId, ex, "Failed to get {Query}.", query);
                return new List<T>();
            }
        }

        /// <summary>
        /// Posts one entity in a save envelope; a failure gives null.
        /// </summary>
        private async Task<SaveChangesResponse> SaveChanges<T>(T entity, CancellationToken token)
        {
            // The body is an Entities list holding just this entity.
            var body = new SaveChangesRequest<T> { Entities = new List<T> { entity } };
            try
            {
                var response = await _httpClient.PostAsync(_url + "/vaultnext/breeze/Cogito/SaveChanges",
                    new StringContent(System.Text.Json.JsonSerializer.Serialize(body), Encoding.UTF8, "application/json"), token);
                if (!response.IsSuccessStatusCode)
                {
                    _logger.LogError(VaultConsts.LogId, "SaveChanges failed. StatusCode: {StatusCode}", response.StatusCode);
                    return null;
                }
                // Returns the server's response object, or null if the body is JSON null.
                return System.Text.Json.JsonSerializer.Deserialize<SaveChangesResponse>(await response.Content.ReadAsStringAsync(token));
            }
            catch (Exception ex)
            {
                _logger.LogError(VaultConsts.LogId, ex, "Exception in SaveChanges.");
                return null;
            }
        }

        public void Dispose()
        {

        }
    }
}
