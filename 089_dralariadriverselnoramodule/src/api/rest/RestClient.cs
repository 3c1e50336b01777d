/*
 * One HttpClient sends every request, and its handler uses the public CookieContainer. Login must
 * succeed before the query and command methods are used. Any 401 clears Authorized, so the caller
 * can tell it has to sign in again. Lists are read page by page through Query. Get maps 404 to
 * null, while Post reads 400 and 404 bodies as the typed reply; every other failure goes through
 * Read.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using dralaria.driver.selnora.module.api.rest.api.Auth;
using dralaria.driver.selnora.module.api.rest.api.doors;
using dralaria.driver.selnora.module.api.rest.api.doors.actions;
using dralaria.driver.selnora.module.api.rest.api.Doors;
using dralaria.driver.selnora.module.api.rest.api.panels;
using dralaria.driver.selnora.module.api.rest.api.panels.actions;
using dralaria.driver.selnora.module.api.rest.api.Panels;
using dralaria.driver.selnora.module.api.rest.api.Readers;
using dralaria.driver.selnora.module.api.rest.api.user;
using dralaria.driver.selnora.module.api.rest.enums;

namespace dralaria.driver.selnora.module.api.rest;

/// <summary>
/// The server's REST API over one session: sign-in keeps the session cookie, which every later
/// request and the realtime hub carry. A refused sign-in or a lost session throws
/// InvalidOperationException; a refused command answers with its ResponseStatus.
/// </summary>
public class RestClient
{
    /// <summary>
    /// Page size for list queries. For 250 records, three requests bring back 100, 100 and 50.
    /// </summary>
    private const int PerPage = 100;

    /// <summary>
    /// Property names match whatever their case, and enums are written and read as their names.
    /// </summary>
    private static readonly JsonSerializerOptions Options = new()
    {
        PropertyNameCaseInsensitive = true,
        Converters = { new JsonStringEnumConverter() }
    };

    private readonly HttpClient _http;

    public RestClient(string address)
    {
        // Trailing slashes are trimmed so the paths below, which all start with "/", join without
        // a doubled slash.
        Address = address.TrimEnd('/');
        _http = new HttpClient(new HttpClientHandler { CookieContainer = CookieContainer });
    }

    public string Address { get; }

    public CookieContainer CookieContainer { get; } = new();

    public bool Authorized { get; private set; }

    public string SoftwareVersion { get; private set; } = string.Empty;

    public async Task Login(string login, string password, CancellationToken token)
    {
        // Authorized is cleared first, so a failed sign-in leaves it false. It becomes true only
        // after both the sign-in post and the details read succeed.
        Authorized = false;
        using var answer = await _http.PostAsJsonAsync($"{Address}/api/auth",
            new AuthRequest { UserName = login, Password = password }, Options, token);
        // Only the status matters here; Read throws on 401 or any other failure, and the body
        // value is discarded.
        await Read<AuthResponse>(answer, token);
        // The details request already carries the new session cookie. A 404 leaves SoftwareVersion
        // empty.
        var details = await Get<AuthDetailsResponse>("/api/auth/details", token);
        SoftwareVersion = details?.SoftwareVersion ?? string.Empty;
        Authorized = true;
    }

    public async Task Logout(CancellationToken token)
    {
        // Without a session nothing is sent. The flag is cleared before the request, so it stays
        // false even if the request throws, and the reply status isn't checked.
        if (!Authorized)
            return;
        Authorized = false;
        using var _ = await _http.PostAsync($"{Address}/api/auth/logout", null, token);
    }

    public async Task<List<QueryPanel>> QueryPanels(CancellationToken token) =>
        await Query<QueryPanel>("/api/panels", async query =>
        {
            var page = await Get<QueryPanelsResponse>(query, token);
            return (page?.Panels ?? [], page?.TotalRecords ?? 0);
        });

    public async Task<List<QueryDoor>> QueryDoors(CancellationToken token) =>
        await Query<QueryDoor>("/api/doors", async query =>
        {
            var page = await Get<QueryDoorsResponse>(query, token);
            return (page?.Doors ?? [], page?.TotalRecords ?? 0);
        });

    public async Task<List<QueryReader>> QueryReaders(CancellationToken token) =>
        await Query<QueryReader>("/api/readers", async query =>
        {
            var page = await Get<QueryReadersResponse>(query, token);
            return (page?.Readers ?? [], page?.TotalRecords ?? 0);
        });

    public async Task<PanelsOnlineResponse> GetPanelsStatus(CancellationToken token) =>
        (await Get<PanelsOnlineResponse>("/api/panels/online", token))!;

    public async Task<DoorStatus?> GetDoorStatus(int doorId, CancellationToken token) =>
        await Get<DoorStatus>($"/api/doors/{doorId}/status", token);

    public async Task<api.User.User?> GetUser(int userId, CancellationToken token) =>
        await Get<api.User.User>($"/api/users/{userId}", token);

    /// <summary>
    /// A missing user or an empty reply gives an empty list.
    /// </summary>
    public async Task<List<CredentialInfo>> GetCredential(int userId, CancellationToken token) =>
        await Get<List<CredentialInfo>>($"/api/users/{userId}/credentials", token) ?? [];

    public async Task<PulseDoorResponse?> PulseDoor(int doorId, CancellationToken token) =>
        await Post<PulseDoorResponse>("/api/doors/pulse", new PulseDoorRequest(doorId), token);

    public async Task<ResumeDoorResponse?> ResumeDoor(int doorId, CancellationToken token) =>
        await Post<ResumeDoorResponse>("/api/doors/resume", new ResumeDoorRequest(doorId), token);

    public async Task<OverrideDoorResponse?> OverrideDoor(int doorId, OverrideDoorType overrideType,
                                                         DoorTimeZoneMode timeZoneMode, CancellationToken token) =>
        await Post<OverrideDoorResponse>("/api/doors/override",
            new OverrideDoorRequest(doorId, timeZoneMode, overrideType), token);

    /// <summary>
    /// The command sends an empty JSON object as its body.
    /// </summary>
    public async Task<DisconnectPanelResponse?> DisconnectPanel(string macAddress, CancellationToken token) =>
        await Post<DisconnectPanelResponse>($"/api/panels/{macAddress}/disconnect", new { }, token);

    /// <summary>
    /// Reads a list page by page until the server's total is reached or a page comes back empty.
    /// </summary>
    private static async Task<List<T>> Query<T>(string path, Func<string, Task<(List<T> Results, int Total)>> page)
    {
        var all = new List<T>();
        // Pages are numbered from 1. With a total of 230, pages 1, 2 and 3 bring back 100, 100 and
        // 30; after page 3 the count reaches 230 and the loop stops. An empty page also stops it,
        // so a total that is never reached can't loop forever, and a total of 0 stops after the
        // first page.
        for (var number = 1; ; number++)
        {
            var (results, total) = await page($"{path}?PageNumber={number}&PerPage={PerPage}");
            all.AddRange(results);
            if (results.Count == 0 || all.Count >= total)
                return all;
        }
    }

    private async Task<T?> Get<T>(string path, CancellationToken token)
    {
        using var answer = await _http.GetAsync(Address + path, token);
        // A missing object reads as null.
        if (answer.StatusCode == HttpStatusCode.NotFound)
            return default;
        return await Read<T>(answer, token);
    }

    private async Task<T?> Post<T>(string path, object request, CancellationToken token)
    {
        using var answer = await _http.PostAsJsonAsync(Address + path, request, Options, token);
        // A refused command still carries its ResponseStatus in the body.
        if (answer.StatusCode is HttpStatusCode.BadRequest or HttpStatusCode.NotFound)
            return await answer.Content.ReadFromJsonAsync<T>(Options, token);
        return await Read<T>(answer, token);
    }

    private async Task<T?> Read<T>(HttpResponseMessage answer, CancellationToken token)
    {
        // 401 is checked before EnsureSuccessStatusCode so it surfaces as
        // InvalidOperationException with the body text, not as HttpRequestException.
        if (answer.StatusCode == HttpStatusCode.Unauthorized)
        {
            Authorized = false;
            throw new InvalidOperationException($"Unauthorized: {await answer.Content.ReadAsStringAsync(token)}");
        }
        answer.EnsureSuccessStatusCode();
        return await answer.Content.ReadFromJsonAsync<T>(Options, token);
    }
}
