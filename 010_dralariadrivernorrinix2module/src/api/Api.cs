/*
 * Talks to the access server's REST interface. Every call goes through send, which attaches the
 * current bearer token, serializes the body as JSON, throws on a non-success status and reads the
 * JSON answer. Authenticate and RefreshAccessToken store the returned token pair and expiry times
 * through SetToken, and EnsureTokenIsValid chooses between keeping, refreshing or replacing them,
 * so it is meant to run before a batch of calls. Employees and cards are found by the productId
 * and productIdCard custom fields, which carry platform uids, and the binding and delete helpers
 * combine those lookups with the plain calls.
 */
using System.Net.Http.Json;
using dralaria.boilerplate.data.model;
using dralaria.driver.norrinix2.module.services;
using dralaria.driver.norrinix2.module.services.repository;
using dralaria.primitives;
using dralaria.primitives.poco;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// The lower-case property names match the JSON field names, so no naming policy is needed to bind
/// them.
/// </summary>
public record struct AuthResponse
{
    /// <summary>
    /// Expiry times are bound as sent and turned into UTC only when SetToken stores them.
    /// </summary>
    public string token { get; set; }
    public string refreshToken { get; set; }
    public DateTime expiresAt { get; set; }
    public DateTime refreshExpiresAt { get; set; }
}

/// <summary>
/// This record has the same shape as AuthResponse.
/// </summary>
public record struct RefreshToken
{
    public string token { get; set; }
    public string refreshToken { get; set; }
    public DateTime expiresAt { get; set; }
    public DateTime refreshExpiresAt { get; set; }
}

/// <summary>
/// The server's REST client: JSON over HTTP, each call but the login carrying the bearer token
/// that the login gave.
/// </summary>
internal class Api : INorrinixApi
{
    private readonly HttpClient _httpClient;
    private readonly ILogger<Api> _logger;
    /// <summary>
    /// Token state shared by all calls; _token is null before the first login and after the server
    /// refuses it.
    /// </summary>
    private string? _token;
    private string? _refreshToken;
    private DateTime _expiresAt;
    private DateTime _refreshExpiresAt;

    public Api(HttpClient httpClient, ILogger<Api> logger, string baseUrl,
        IStringLocalizer localizer, INorrinix2Repository repository)
    {
        _httpClient = httpClient;
        _logger = logger;
    }

    public void Dispose() => _httpClient.Dispose();

    public async Task<AuthResponse> Authenticate(string username, string password, CancellationToken token)
    {
        // If the login fails, send throws before SetToken runs, so the previous token pair stays
        // in place.
        var response = await send<AuthResponse>(HttpMethod.Post, "api/v1/auth/login", new { username, password }, token);
        SetToken(response.token, response.refreshToken, response.expiresAt, response.refreshExpiresAt);
        return response;
    }

    public async Task<RefreshToken> RefreshAccessToken(CancellationToken token)
    {
        // The refresh call sends the stored refresh token, and the answer replaces both tokens and
        // both expiry times.
        var response = await send<RefreshToken>(HttpMethod.Post, "api/v1/auth/refresh", new { refreshToken = _refreshToken }, token);
        SetToken(response.token, response.refreshToken, response.expiresAt, response.refreshExpiresAt);
        return response;
    }

    public async Task EnsureTokenIsValid(ConnectionInfo connectionInfo, CancellationToken token)
    {
        // Three cases in order: a live token is kept, an expiring token is refreshed while the
        // refresh token is still valid, and anything else, including a token dropped after a 401,
        // leads to a full login whose failure is raised as HttpRequestException.
        if (_token is not null && !IsTokenAboutToExpire())
            return;
        if (_token is not null && DateTime.UtcNow < _refreshExpiresAt)
        {
            await RefreshAccessToken(token);
            return;
        }

        var (success, message) = await Login(connectionInfo, token);
        if (!success)
            throw new HttpRequestException(message);
    }

    /// <summary>
    /// Only HTTP failures are turned into a false result with the error text; cancellation and
    /// other exceptions reach the caller.
    /// </summary>
    public async ValueTask<(bool success, string message)> Login(ConnectionInfo cnectionInfo, CancellationToken token)
    {
        try
        {
            await Authenticate(cnectionInfo.Username, cnectionInfo.Password, token);
            return (true, string.Empty);
        }
        catch (HttpRequestException e)
        {
            _logger.LogWarning(Consts.LOG_ID, "Login to {url} failed: {message}", _httpClient.BaseAddress, e.Message);
            return (false, e.Message);
        }
    }

    /// <summary>
    /// One minute of margin: with expiry at 10:00:30 UTC, a check at 09:59:40 gives 10:00:40, which
    /// is past the expiry, so the token counts as expiring. With no token ever set, _expiresAt is
    /// DateTime.MinValue, so the answer is true.
    /// </summary>
    public bool IsTokenAboutToExpire() => DateTime.UtcNow.AddMinutes(1) >= _expiresAt;

    public void SetToken(string token, string refreshToken, DateTime expiresAt, DateTime refreshExpiresAt)
    {
        _token = token;
        _refreshToken = refreshToken;
        // Stored in UTC because every comparison is made against DateTime.UtcNow.
        _expiresAt = expiresAt.ToUniversalTime();
        _refreshExpiresAt = refreshExpiresAt.ToUniversalTime();
    }

    public Task<AccessPoints[]> GetAccessPoints(CancellationToken token) =>
        send<AccessPoints[]>(HttpMethod.Get, "api/v1/accesspoints", null, token);

    public Task<ApiEvent[]> GetAllEvents(CancellationToken token) =>
        send<ApiEvent[]>(HttpMethod.Get, "api/v1/events", null, token);

    /// <summary>
    /// afterId filters by event index, while GetLogIdEvents filters with afterLogId.
    /// </summary>
    public Task<ApiEvent[]> GetParsedEvents(long lastEventIndex, CancellationToken token) =>
        send<ApiEvent[]>(HttpMethod.Get, $"api/v1/events?afterId={lastEventIndex}", null, token);

    public Task<ApiEvent[]> GetLogIdEvents(long LogId, CancellationToken token) =>
        send<ApiEvent[]>(HttpMethod.Get, $"api/v1/events?afterLogId={LogId}", null, token);

    public Task<EmployeePoductId[]> GetEmployees(CancellationToken token) =>
        send<EmployeePoductId[]>(HttpMethod.Get, "api/v1/employees", null, token);

    public Task<FormatCards> GetFormatCards(int id, CancellationToken token) =>
        send<FormatCards>(HttpMethod.Get, $"api/v1/cards/{id}", null, token);

    public Task<CardsToEmployees[]> GetCardsToEmployees(CancellationToken token) =>
        send<CardsToEmployees[]>(HttpMethod.Get, "api/v1/cardstoemployees", null, token);

    /// <summary>
    /// Declares the employees' field that holds the uid of the person they were written from.
    /// </summary>
    public Task<CustomFields> CustomFieldsEmployee(CancellationToken token) =>
        send<CustomFields>(HttpMethod.Post, "api/v1/customfields",
            new CustomFields { name = "productId", entity = "EMPLOYEE", type = "STRING" }, token);

    /// <summary>
    /// Declares the cards' field that holds the uid of the identifier they were written from.
    /// </summary>
    public Task<CustomFields> CustomFieldsCard(CancellationToken token) =>
        send<CustomFields>(HttpMethod.Post, "api/v1/customfields",
            new CustomFields { name = "productIdCard", entity = "CARD", type = "STRING" }, token);

    /// <summary>
    /// The uid is escaped so characters such as &amp; or spaces cannot break the query string.
    /// </summary>
    public Task<EmployeePoductId[]> GetProductId(string uid, CancellationToken token) =>
        send<EmployeePoductId[]>(HttpMethod.Get, $"api/v1/employees?productId={Uri.EscapeDataString(uid)}", null, token);

    public Task<EmployeeUpdateRequest> AddNewEmployee(EmployeeUpdateRequest employeeUpdateRequest, CancellationToken token) =>
        send<EmployeeUpdateRequest>(HttpMethod.Post, "api/v1/employees", employeeUpdateRequest, token);

    public Task<CardUpdateRequest> AddNewCard(CardUpdateRequest cardUpdateRequest, CancellationToken token) =>
        send<CardUpdateRequest>(HttpMethod.Post, "api/v1/cards", cardUpdateRequest, token);

    public Task<CardsToEmployees[]> AssignCardsToEmployees(CardsToEmployees[] cardsToEmployees, CancellationToken token) =>
        send<CardsToEmployees[]>(HttpMethod.Post, "api/v1/cardstoemployees", cardsToEmployees, token);

    /// <summary>
    /// The link holds the person's validity: it begins and ends when the person's access does.
    /// </summary>
    public async Task BindCardToEmployee(Person person, string cardUid, CancellationToken token)
    {
        // First throws when no employee with the person's uid or no card with cardUid exists, so
        // both must have been added before binding.
        var employee = (await GetProductId(person.Uid, token)).First();
        var card = (await getCards(cardUid, token)).First();
        await AssignCardsToEmployees([new CardsToEmployees
        {
            employeeId = employee.id, cardId = card.id, format = card.format,
            startDate = person.Properties.Begin, expirationDate = person.Properties.Expired
        }], token);
    }

    public async Task<bool> DeleteEmployeeIfExists(Person person, string cardUid, CancellationToken token)
    {
        // Every employee matching the uid is deleted one by one, and the result is true if at
        // least one matched.
        var employees = await GetProductId(person.Uid, token);
        foreach (var employee in employees)
            await DeleteEmployee(employee.id, token);
        return employees.Length > 0;
    }

    public async Task<bool> DeleteCardIfExists(string cardUid, CancellationToken token)
    {
        // As for employees: all cards with this uid are deleted, and true means at least one
        // existed.
        var cards = await getCards(cardUid, token);
        foreach (var card in cards)
            await DeleteCard(card.id, token);
        return cards.Length > 0;
    }

    public Task<EmployeeDelete> DeleteEmployee(int id, CancellationToken token) =>
        send<EmployeeDelete>(HttpMethod.Delete, $"api/v1/employees/{id}", null, token);

    public Task<EmployeeDelete> DeleteCard(int id, CancellationToken token) =>
        send<EmployeeDelete>(HttpMethod.Delete, $"api/v1/cards/{id}", null, token);

    private Task<CardPoductId[]> getCards(string cardUid, CancellationToken token) =>
        send<CardPoductId[]>(HttpMethod.Get, $"api/v1/cards?productIdCard={Uri.EscapeDataString(cardUid)}", null, token);

    private async Task<T> send<T>(HttpMethod method, string path, object? body, CancellationToken token)
    {
        // The path is relative and is resolved against the HttpClient's base address.
        using var request = new HttpRequestMessage(method, path);
        if (_token is not null)
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _token);
        if (body is not null)
            request.Content = JsonContent.Create(body, body.GetType());
        _logger.LogDebug(Consts.LOG_ID, "{method} {path}", method, path);
        using var response = await _httpClient.SendAsync(request, token);
        // A refused token is dropped, so the next EnsureTokenIsValid signs in again.
        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            _token = null;
        // Any non-success status, a 401 included, then throws HttpRequestException.
        response.EnsureSuccessStatusCode();
        return (await response.Content.ReadFromJsonAsync<T>(token))!;
    }
}
