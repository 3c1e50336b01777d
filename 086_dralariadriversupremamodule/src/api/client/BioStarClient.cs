/*
 * A typed client for a BioStar server's REST API. Most public methods map to one endpoint and go
 * through PostAsync, GetAsync, PutAsync or DeleteAsync, which pass the response to
 * readResponseAsync for status checking and JSON deserialization with shared options. Session
 * state lives only in the HttpClient's default "bs-session-id" header: processSession sets it
 * after a successful login and removes it after logout, so LoginAsync must run before calls that
 * need a session. Failures surface as ApiException with the status code, raw body and merged
 * headers. The file also holds the JSON options and converters that accept numbers sent as
 * strings.
 */
using System.Linq;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using dralaria.driver.suprema.module.api.models;
using dralaria.driver.suprema.module.consts;

namespace dralaria.driver.suprema.module.api.client;

public sealed class BioStarClient : IBioStarClient
{
    /// <summary>
    /// Holds all connection state: BaseAddress selects the server and DefaultRequestHeaders carries
    /// the session, so anything else sharing this HttpClient instance shares both.
    /// </summary>
    private readonly HttpClient _httpClient;

    /// <summary>
    /// The getter returns "" when no base address is set. The setter uses new Uri(value), which
    /// throws on relative or malformed strings.
    /// </summary>
    public string BaseUrl
    {
        get => _httpClient.BaseAddress?.AbsoluteUri ?? "";
        set => _httpClient.BaseAddress = new Uri(value);
    }

    /// <summary>
    /// Reads back the header that processSession writes. It is "" before login and after logout,
    /// and also "" when a login response carried no session header.
    /// </summary>
    public string SessionId =>
        _httpClient.DefaultRequestHeaders.TryGetValues("bs-session-id", out var values)
        ? values.FirstOrDefault() ?? ""
        : "";

    public BioStarClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
        // Replaces any BaseAddress the injected HttpClient already had, so relative paths resolve
        // before LoginAsync supplies a real server.
        BaseUrl = "https://localhost";
    }

    // Metode

    public async Task<models.LoginResponse> LoginAsync(string baseUrl, models.LoginRequest request, CancellationToken cancellationToken = default)
    {
        // The base address is reassigned only when the new one differs; HttpClient throws
        // InvalidOperationException if BaseAddress is changed after it has started sending
        // requests.
        if (!string.IsNullOrWhiteSpace(baseUrl) && new Uri(baseUrl) != _httpClient.BaseAddress)
            BaseUrl = baseUrl;
        // The path ends in "/login", which is how processSession recognises this response and
        // stores its session id.
        return await PostAsync<models.LoginResponse>("/api/login", request, cancellationToken);
    }

    /// <summary>
    /// Sends a JSON null body. The empty-body case in readResponseAsync lets a logout with no
    /// response text succeed, and processSession drops the session header whatever the status.
    /// </summary>
    public async Task LogoutAsync(CancellationToken cancellationToken = default)
        => await PostAsync<models.BioStarApiResponse>("/api/logout", null, cancellationToken);

    public async Task<models.BioStarVersionInfo> GetVersionInfoAsync(
        CancellationToken cancellationToken = default)
        => await GetAsync<models.BioStarVersionInfo>(ApiConsts.VERSION_INFO_PATH, cancellationToken);

    public async Task<models.DeviceSearchResponse> SearchDevicesAsync(
        models.DeviceSearchRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.DeviceSearchResponse>("/api/v2/devices/search", request, cancellationToken);

    public async Task<models.DoorSearchResponse> SearchDoorsAsync(
        models.DoorSearchRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.DoorSearchResponse>("/api/v2/doors/search", request, cancellationToken);

    public async Task<models.DoorStatusResponse> GetDoorStatusAsync(
        models.DoorStatusRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.DoorStatusResponse>("/api/doors/status", request, cancellationToken);

    public async Task<models.status.DoorStatusV2Response> GetDoorStatusV2Async(
        CancellationToken cancellationToken = default) =>
        await GetAsync<models.status.DoorStatusV2Response>(ApiConsts.DOOR_STATUS_V2_PATH, cancellationToken);

    public async Task<models.status.DeviceStatusV2Response> GetDeviceStatusV2Async(
        CancellationToken cancellationToken = default) =>
        await GetAsync<models.status.DeviceStatusV2Response>(ApiConsts.DEVICE_STATUS_V2_PATH, cancellationToken);

    public async Task<models.BioStarApiResponse> LockDoorAsync(
        models.DoorCommandRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.BioStarApiResponse>("/api/doors/lock", request, cancellationToken);

    public async Task<models.BioStarApiResponse> UnlockDoorAsync(
        models.DoorCommandRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.BioStarApiResponse>("/api/doors/unlock", request, cancellationToken);

    public async Task<models.BioStarApiResponse> OpenDoorAsync(
        models.DoorCommandRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.BioStarApiResponse>("/api/doors/open", request, cancellationToken);

    public async Task<models.BioStarApiResponse> ReleaseDoorAsync(
        models.DoorCommandRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.BioStarApiResponse>("/api/doors/release", request, cancellationToken);

    public async Task<models.BioStarApiResponse> ClearDoorAlarmAsync(
        models.DoorCommandRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.BioStarApiResponse>("/api/doors/clear_alarm", request, cancellationToken);

    /// <summary>
    /// Does not use readResponseAsync so the body can be rewritten before deserialization. The
    /// session and status steps are repeated in the same order, but a JsonException here is not
    /// wrapped in ApiException.
    /// </summary>
    public async Task<models.EventSearchResponse> SearchEventsAsync(
        models.EventSearchRequest request,
        CancellationToken cancellationToken = default)
    {
        using var response = await _httpClient.PostAsJsonAsync("/api/events/search", request, JsonOptions, cancellationToken);
        var responseText = await response.Content.ReadAsStringAsync(cancellationToken);
        processSession(response);
        if (!response.IsSuccessStatusCode)
            throw createApiException(response, responseText);

        // Turns a "rows" value sent as an empty string into an empty array so it can bind to a
        // collection; for example {"rows": ""} becomes {"rows": []}.
        responseText = System.Text.RegularExpressions.Regex.Replace(responseText ?? "", @"""rows"":\s*""""", @"""rows"": []");
        return JsonSerializer.Deserialize<models.EventSearchResponse>(responseText, JsonOptions)
          ?? throw createApiException(response, responseText);
    }

    /// <summary>
    /// userId is inserted into the path unescaped, unlike the ids in the delete and get methods
    /// below, so it must already be path-safe.
    /// </summary>
    public async Task<models.UserResponse> GetUserAsync(
        string userId,
        CancellationToken cancellationToken = default)
        => await GetAsync<models.UserResponse>($"/api/users/{userId}", cancellationToken);

    public async Task<models.users.NextUserIdResponse> GetNextUserIdAsync(
        CancellationToken cancellationToken = default)
        => await GetAsync<models.users.NextUserIdResponse>("/api/users/next_user_id", cancellationToken);

    public async Task<models.BioStarApiResponse> CreateUserAsync(
        models.users.CreateUserRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.BioStarApiResponse>("/api/users", request, cancellationToken);

    public async Task<models.BioStarApiResponse> UpdateUserAsync(
        string userId,
        models.users.UpdateUserRequest request,
        CancellationToken cancellationToken = default)
        => await PutAsync<models.BioStarApiResponse>($"/api/users/{userId}", request, cancellationToken);

    /// <summary>
    /// Goes through the '+'-joined form, so a userId containing '+' deletes each id it separates.
    /// </summary>
    public async Task<models.BioStarApiResponse> DeleteUserAsync(
        string userId,
        CancellationToken cancellationToken = default)
        => await DeleteUsersAsync(userId, cancellationToken);

    public async Task<models.BioStarApiResponse> DeleteUsersAsync(
        string userIdsJoined,
        CancellationToken cancellationToken = default)
    {
        // Splits on '+', trims each id, drops empty ones, escapes each and rejoins with '+'. For
        // example " 12 + +a b" becomes "12+a%20b". An empty or all-separator input yields "id="
        // with no value.
        var joinedQuery = string.Join('+', userIdsJoined
            .Split('+', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(Uri.EscapeDataString));
        return await DeleteAsync<models.BioStarApiResponse>($"/api/users?id={joinedQuery}", cancellationToken);
    }

    /// <summary>
    /// Access group and user group deletes pass the id as a query parameter, while access level and
    /// schedule deletes put it in the path.
    /// </summary>
    public async Task<models.BioStarApiResponse> DeleteAccessGroupAsync(
        string id,
        CancellationToken cancellationToken = default)
        => await DeleteAsync<models.BioStarApiResponse>($"/api/access_groups?id={Uri.EscapeDataString(id)}", cancellationToken);

    public async Task<models.BioStarApiResponse> DeleteAccessLevelAsync(
        string id,
        CancellationToken cancellationToken = default)
        => await DeleteAsync<models.BioStarApiResponse>($"/api/access_levels/{Uri.EscapeDataString(id)}", cancellationToken);

    public async Task<models.BioStarApiResponse> DeleteScheduleAsync(
        string id,
        CancellationToken cancellationToken = default)
        => await DeleteAsync<models.BioStarApiResponse>($"/api/schedules/{Uri.EscapeDataString(id)}", cancellationToken);

    public async Task<models.BioStarApiResponse> DeleteUserGroupAsync(
        string id,
        CancellationToken cancellationToken = default)
        => await DeleteAsync<models.BioStarApiResponse>($"/api/user_groups?id={Uri.EscapeDataString(id)}", cancellationToken);

    public async Task<models.UserListResponse> SearchUsersAdvanceAsync(
        models.users.UserAdvanceSearchRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.UserListResponse>("/api/v2/users/advance_search", request, cancellationToken);

    public async Task<models.UserGroupSearchResponse> ListUserGroupsAsync(
        CancellationToken cancellationToken = default)
        => await GetAsync<models.UserGroupSearchResponse>("/api/user_groups", cancellationToken);

    /// <summary>
    /// The empty anonymous object serializes to "{}", which gives a search with no filters.
    /// </summary>
    public async Task<models.UserGroupSearchResponse> SearchUserGroupsAsync(
        CancellationToken cancellationToken = default)
        => await PostAsync<models.UserGroupSearchResponse>("/api/user_groups/search", new { }, cancellationToken);

    public async Task<models.users.CreateUserGroupResponse> CreateUserGroupAsync(
        models.users.CreateUserGroupRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.users.CreateUserGroupResponse>("/api/user_groups", request, cancellationToken);

    // === ACCESS GROUPS ===

    public async Task<models.access.CreateAccessGroupResponse> CreateAccessGroupAsync(
        models.access.CreateAccessGroupRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.access.CreateAccessGroupResponse>("/api/access_groups", request, cancellationToken);

    // === ACCESS LEVELS ===

    public async Task<models.access.CreateAccessLevelResponse> CreateAccessLevelAsync(
        models.access.CreateAccessLevelRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.access.CreateAccessLevelResponse>("/api/access_levels", request, cancellationToken);

    // === SCHEDULES ===

    public async Task<models.schedules.CreateScheduleResponse> CreateScheduleAsync(
        models.schedules.CreateScheduleRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.schedules.CreateScheduleResponse>("/api/schedules", request, cancellationToken);

    public async Task<models.access.AccessGroupSearchResponse> SearchAccessGroupsAsync(
        models.access.AccessGroupSearchRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.access.AccessGroupSearchResponse>("/api/v2/access_groups/search", request, cancellationToken);

    /// <summary>
    /// full_users=false is fixed in the query, so the group is always requested without expanded
    /// user details.
    /// </summary>
    public async Task<models.access.AccessGroupResponse> GetAccessGroupAsync(
        string id,
        CancellationToken cancellationToken = default)
        => await GetAsync<models.access.AccessGroupResponse>($"/api/access_groups/{Uri.EscapeDataString(id)}?full_users=false", cancellationToken);

    public async Task<models.access.AccessLevelResponse> GetAccessLevelAsync(
        string id,
        CancellationToken cancellationToken = default)
        => await GetAsync<models.access.AccessLevelResponse>($"/api/access_levels/{Uri.EscapeDataString(id)}", cancellationToken);

    /// <summary>
    /// limit and offset are sent as given, with no range check.
    /// </summary>
    public async Task<models.schedules.ScheduleListResponse> GetSchedulesAsync(
        int limit,
        int offset,
        CancellationToken cancellationToken = default)
        => await GetAsync<models.schedules.ScheduleListResponse>($"/api/schedules?limit={limit}&offset={offset}", cancellationToken);

    public async Task<models.schedules.ScheduleResponse> GetScheduleAsync(
        string id,
        CancellationToken cancellationToken = default)
        => await GetAsync<models.schedules.ScheduleResponse>($"/api/schedules/{Uri.EscapeDataString(id)}", cancellationToken);

    public async Task<models.AuditSearchResponse> SearchAuditAsync(
        models.AuditSearchRequest request,
        CancellationToken cancellationToken = default)
        => await PostAsync<models.AuditSearchResponse>("/api/audit/search", request, cancellationToken);

    // === env ===

    #region Environment

    static readonly JsonSerializerOptions JsonOptions = BioStarJsonOptions.Default;

    /// <summary>
    /// Like the three helpers below, it disposes the response only after readResponseAsync has read
    /// the whole body into a string.
    /// </summary>
    async Task<T> PostAsync<T>(
        string path,
        object? body,
        CancellationToken cancellationToken)
    {
      using var response = await _httpClient.PostAsJsonAsync(path, body, JsonOptions, cancellationToken);
      return await readResponseAsync<T>(response, cancellationToken);
    }

    async Task<T> GetAsync<T>(
        string path,
        CancellationToken cancellationToken)
    {
      using var message = await _httpClient.GetAsync(path, cancellationToken);
      return await readResponseAsync<T>(message, cancellationToken);
    }

    async Task<T> PutAsync<T>(
        string path,
        object? body,
        CancellationToken cancellationToken)
    {
      using var message = await _httpClient.PutAsJsonAsync(path, body, JsonOptions, cancellationToken);
      return await readResponseAsync<T>(message, cancellationToken);
    }

    async Task<T> DeleteAsync<T>(
        string path,
        CancellationToken cancellationToken)
    {
      using var message = await _httpClient.DeleteAsync(path, cancellationToken);
      return await readResponseAsync<T>(message, cancellationToken);
    }

    /// <summary>
    /// Works in a fixed order: read the body, update the session, reject non-success statuses,
    /// special-case an empty BioStarApiResponse, then deserialize. Reading the body first means the
    /// error text is available to ApiException.
    /// </summary>
    async Task<T> readResponseAsync<T>(
        HttpResponseMessage response,
        CancellationToken cancellationToken)
    {
        // A response with no content is treated as an empty body.
        var responseText = response.Content == null
            ? ""
            : await response.Content.ReadAsStringAsync(cancellationToken);

        // Runs before the status check so a failed logout still clears the session header.
        processSession(response);

        if (!response.IsSuccessStatusCode)
            throw createApiException(response, responseText);

        // Only BioStarApiResponse accepts an empty body and gets a default instance. An empty body
        // for any other T makes the deserializer throw, which ends as an ApiException.
        if (typeof(T) == typeof(models.BioStarApiResponse) && string.IsNullOrWhiteSpace(responseText))
        {
            return (T)(object)new models.BioStarApiResponse();
        }

        try
        {
            // A body of the literal "null" deserializes to null and is reported as an ApiException
            // rather than returned.
            T? result = JsonSerializer.Deserialize<T>(responseText, JsonOptions);

            if (result is null)
                throw createApiException(response, responseText);

            return result;
        }
        catch (JsonException exc)
        {
            // Keeps the raw response text and the parse error together so the malformed payload
            // can be inspected.
            throw createApiException(response, responseText, exc);
        }
    }

    /// <summary>
    /// Chooses its action by the request path's suffix, so any endpoint ending in "/login" or
    /// "/logout" (case-insensitive) affects the session.
    /// </summary>
    void processSession(
        HttpResponseMessage response)
    {
        var path = response.RequestMessage?.RequestUri?.AbsolutePath ?? "";
        // Only a successful login replaces the session. A failed login leaves any earlier session
        // header in place.
        if (path.EndsWith("/login", StringComparison.OrdinalIgnoreCase) && response.IsSuccessStatusCode)
        {
            var sid = response.Headers.TryGetValues("bs-session-id", out var values)
                ? values.FirstOrDefault() ?? ""
                : "";

            // Remove comes before Add because Add appends to an existing header instead of
            // replacing it, which would send two session ids.
            _httpClient.DefaultRequestHeaders.Remove("bs-session-id");
            _httpClient.DefaultRequestHeaders.Add("bs-session-id", sid);
        }
        else if (path.EndsWith("/logout", StringComparison.OrdinalIgnoreCase))
        {
            // Cleared whatever the status code, so the client forgets the session even when the
            // server rejects the logout.
            _httpClient.DefaultRequestHeaders.Remove("bs-session-id");
        }
    }

    /// <summary>
    /// Builds the message as "HTTP " plus the numeric status, for example "HTTP 401", and collects
    /// response and content headers into one dictionary.
    /// </summary>
    static ApiException createApiException(
        HttpResponseMessage response,
        string responseText,
        Exception? innerException = null)
    {
        Dictionary<string, IEnumerable<string>> responseHeaders =
            response.Headers.ToDictionary(h => h.Key, h => h.Value);
        // Content headers are written after response headers, so a content header wins if both use
        // the same name.
        if (response.Content != null)
            foreach (var item in response.Content.Headers)
                responseHeaders[item.Key] = item.Value;

        return new ApiException(
            $"HTTP {(int)response.StatusCode}",
            (int)response.StatusCode,
            responseText,
            responseHeaders,
            innerException);
    }
    #endregion
}

/// <summary>
/// Shared options: property names bind case-insensitively. WhenWritingDefault omits nulls, zeros
/// and false from request bodies, so a request cannot send those values explicitly.
/// </summary>
internal static class BioStarJsonOptions
{
  public static readonly JsonSerializerOptions Default = Create();

  /// <summary>
  /// Returns a new instance on each call so callers can change their copy without affecting
  /// Default.
  /// </summary>
  public static JsonSerializerOptions Create() => new()
  {
    PropertyNameCaseInsensitive = true,
    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
  };
}

/// <summary>
/// Accepts a long sent either as a JSON number or as a string. For example "42" reads as 42, while
/// "abc", true or null read as 0. A number token that is fractional or out of range makes GetInt64
/// throw. Write always emits a number, so string inputs round-trip as numbers.
/// </summary>
internal sealed class JsonStringLongConverter : JsonConverter<long>
{
    public override long Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => reader.TokenType switch
        {
            JsonTokenType.String => long.TryParse(reader.GetString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var n) ? n : 0,
            JsonTokenType.Number => reader.GetInt64(),
            _ => 0
        };

    public override void Write(Utf8JsonWriter writer, long value, JsonSerializerOptions options) =>
        writer.WriteNumberValue(value);
}

/// <summary>
/// Mirrors the long converter for int. GetInt32 throws on number tokens that are fractional or
/// outside the int range.
/// </summary>
internal sealed class JsonStringIntConverter : JsonConverter<int>
{
    /// <summary>
    /// Counts and codes may arrive as strings or numbers; anything else reads as 0.
    /// </summary>
    public override int Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => reader.TokenType switch
        {
            JsonTokenType.String => int.TryParse(reader.GetString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var n) ? n : 0,
            JsonTokenType.Number => reader.GetInt32(),
            _ => 0
        };

    public override void Write(Utf8JsonWriter writer, int value, JsonSerializerOptions options) =>
        writer.WriteNumberValue(value);
}
