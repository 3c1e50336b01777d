/*
 * Wraps the controller's request and response types in plain calls for the driver. Each public
 * method builds a request that carries the current _token, passes it through send, and turns the
 * response into an id, a flag, a list or a default. send stores the token handed back with every
 * response, so a token renewed during one call is used by every request built after it. Authorize
 * and Heartbeat bypass send, and only Authorize sets the token from a login. savePerson reads the
 * repository to find which of a person's levels the controller holds.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.ixdalin.module.api.enums;
using dralaria.driver.ixdalin.module.api.requests.access_level;
using dralaria.driver.ixdalin.module.api.requests.card_format;
using dralaria.driver.ixdalin.module.api.requests.events;
using dralaria.driver.ixdalin.module.api.requests.facial_recognition_device;
using dralaria.driver.ixdalin.module.api.requests.fingerprint_device;
using dralaria.driver.ixdalin.module.api.requests.interfaces;
using dralaria.driver.ixdalin.module.api.requests.login;
using dralaria.driver.ixdalin.module.api.requests.personnel;
using dralaria.driver.ixdalin.module.api.responses;
using dralaria.driver.ixdalin.module.api.responses.access_level;
using dralaria.driver.ixdalin.module.api.responses.card_format;
using dralaria.driver.ixdalin.module.api.responses.events;
using dralaria.driver.ixdalin.module.api.responses.facial_recognition_device;
using dralaria.driver.ixdalin.module.api.responses.fingerprint_device;
using dralaria.driver.ixdalin.module.api.responses.personnel;
using dralaria.driver.ixdalin.module.api.utils;
using dralaria.driver.ixdalin.module.interfaces;
using dralaria.driver.ixdalin.module.models;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.ixdalin.module.api;

/// <summary>
/// The controller's HTTP/JSON API: keeps the session token from the last login and logs in again
/// when a call is refused as unauthorized.
/// </summary>
public class IxdalinApi(string address, int port, string login, string password)
{
    /// <summary>
    /// Shared by every call. It is read when a request is built and replaced by Authorize and after
    /// each send. A request built before another call renews it still carries the old value.
    /// </summary>
    private string _token = string.Empty;

    /// <summary>
    /// Returns true only when the login answered with a non-empty token. A refused login clears the
    /// token, and any other exception leaves it unchanged and propagates.
    /// </summary>
    public async Task<bool> Authorize(HttpClient httpClient, CancellationToken token)
    {
        try
        {
            var response = await new LoginRequest(login, password)
                .LoginAsync(httpClient, address, port, token);
            _token = response?.Token ?? string.Empty;
        }
        catch (UnauthorizedAccessException)
        {
            _token = string.Empty;
        }

        return _token.Length > 0;
    }

    /// <summary>
    /// Checks the session with the current token and never renews it. A null response, a failed
    /// result or an unauthorized refusal all give false; other exceptions propagate.
    /// </summary>
    public async Task<bool> Heartbeat(HttpClient httpClient, CancellationToken token)
    {
        try
        {
            return (await new HeartbeatRequest(_token).Heartbeat(httpClient, address, port, token))?.IsSuccess == true;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }
    }

    /// <summary>
    /// The request was built with the token as it stood. The pair handed back holds the response
    /// and the token to keep, and that token replaces _token even when it is unchanged.
    /// </summary>
    private async Task<T> send<T>(IIxdalinBaseRequest request, HttpClient httpClient, CancellationToken token)
    {
        var (response, newToken) = await request.SendRequestWithReloginIfNeedAsync<T>(httpClient, address, port, login, password, token);
        _token = newToken;
        return response;
    }

    /// <summary>
    /// The controller lists its events newest first.
    /// </summary>
    public async Task<List<DeviceEvent>?> GetLastEvents(int numEvents, HttpClient httpClient, CancellationToken token) =>
        (await send<QueryDeviceEventsResponse>(new QueryDeviceEventsRequest(_token, 1, numEvents), httpClient, token))
        .DeviceEvents?.ToList();

    /// <summary>
    /// Asks for page 1 holding a single event, which is the newest. Gives null when the list is
    /// missing or empty.
    /// </summary>
    public async Task<DeviceEvent?> GetLastEvent(HttpClient httpClient, CancellationToken token) =>
        (await GetLastEvents(1, httpClient, token))?.FirstOrDefault();

    /// <summary>
    /// An event with no image data gives an empty string rather than null.
    /// </summary>
    public async Task<string> GetEventImage(int eventId, HttpClient httpClient, CancellationToken token) =>
        (await send<QueryImageDataResponse>(new QueryImageDataRequest(_token, eventId), httpClient, token)).ImageData ?? string.Empty;

    /// <summary>
    /// A missing device list becomes an empty array, so callers can loop without a null check.
    /// </summary>
    public async Task<FRDeviceInfo[]> GetFRDevices(HttpClient httpClient, CancellationToken token) =>
        (await send<QueryFRDeviceInfosResponse>(new QueryFRDeviceInfosRequest(_token), httpClient, token)).DeviceInfos ?? [];

    /// <summary>
    /// Works as GetFRDevices does, for fingerprint terminals; a missing list gives an empty array.
    /// </summary>
    public async Task<FingerprintDeviceInfo[]> GetFingerprintDevices(HttpClient httpClient, CancellationToken token) =>
        (await send<QueryFingerprintDeviceInfosResponse>(new QueryFingerprintDeviceInfosRequest(_token), httpClient, token)).DeviceInfos ?? [];

    /// <summary>
    /// Only page 1 is asked for, holding at most 100 formats; a missing list gives null.
    /// </summary>
    public async Task<List<CardFmtInfo>?> GetCardFormats(HttpClient httpClient, CancellationToken token) =>
        (await send<CardFormatInfosQueryResponse>(new CardFormatInfosQueryRequest(_token) { Page = 1, PageMaxNum = 100 }, httpClient, token))
        .CardFmtInfos?.ToList();

    /// <summary>
    /// Creates the format built by CardFmtInfo.Create32CSN and returns the id the controller gives
    /// it, or -1 when refused.
    /// </summary>
    public async Task<int> Add32CSNCardFormat(HttpClient httpClient, CancellationToken token)
    {
        var response = await send<AddCardFormatInformationResponse>(
            new AddCardFormatInformationRequest(_token, CardFmtInfo.Create32CSN()), httpClient, token);
        return response.IsSuccess ? response.CardFmtID : -1;
    }

    /// <summary>
    /// requestType tells the controller how to read requestData. Gives null when the response holds
    /// no personnel.
    /// </summary>
    public async Task<PersonnelInfo?> GetPersonnelInfo(HttpClient httpClient, PersonnelInfoRequestType requestType, string requestData, CancellationToken token) =>
        (await send<QueryPersonnelInfoResponse>(new QueryPersonnelInfoRequest(requestType, requestData, _token), httpClient, token)).PersonnelInfo;

    /// <summary>
    /// Returns the controller's personnel id and the card number it was given, or -1 when the
    /// controller refused the person.
    /// </summary>
    public async Task<(int, string)> AddPerson(Person person, string uid, int cardFmtId, IIxdalinRepository repository, ILogger logger,
        HttpClient httpClient, CancellationToken token) =>
        await savePerson(new AddPersonnelRequest(_token), -1, person, uid, cardFmtId, repository, logger, httpClient, token);

    /// <summary>
    /// Passes id as the fallback, so a successful answer without PersonnelID still returns the
    /// known id; AddPerson passes -1, which then looks like a refusal. Note that logger and
    /// repository come here in the reverse order to AddPerson.
    /// </summary>
    public async Task<(int, string)> UpdatePerson(int id, Person person, string uid, int cardFmtId, ILogger logger, IIxdalinRepository repository,
        HttpClient httpClient, CancellationToken token) =>
        await savePerson(new UpdatePersonnelRequest(_token, id), id, person, uid, cardFmtId, repository, logger, httpClient, token);

    /// <summary>
    /// The card goes as its 32-bit number (a Wiegand card as facility &lt;&lt; 16 | card); a card
    /// number that is not a 32-bit number throws FormatException or OverflowException. The person
    /// gets the first of their levels that this controller holds.
    /// </summary>
    private async Task<(int, string)> savePerson(AddPersonnelRequest request, int id, Person person, string uid, int cardFmtId,
        IIxdalinRepository repository, ILogger logger, HttpClient httpClient, CancellationToken token)
    {
        // Smart cards come before Wiegand cards, and the first one wins; First throws
        // InvalidOperationException when the person has neither. A smart card is reparsed, so
        // "0042" goes as "42". A Wiegand card with facility 12 and card 345 goes as 12 << 16 | 345
        // = 786432 | 345 = 786777.
        var card = person.AccessData.Identifiers.OfType<Identifier<SmartCard>>().Select(c => uint.Parse(c.Id.Card).ToString())
            .Concat(person.AccessData.Identifiers.OfType<Identifier<Wiegand>>().Select(w => ((uint)((w.Id.Facility << 16) | w.Id.Card)).ToString()))
            .First();
        // Fills the fields that add and update share; UpdatePerson's request arrives here as its
        // AddPersonnelRequest base.
        request.UserName = person.Bio.ToString();
        request.EncodeNumber = card;
        request.CardFmtID = cardFmtId;
        // A person without a begin date is valid from midnight today, and one without an expiry
        // date until the same day ten years on, both in local time.
        request.TokenStartTime = person.Properties.Begin ?? DateTime.Now.Date;
        request.TokenEndTime = person.Properties.Expired ?? DateTime.Now.Date.AddYears(10);
        // Levels are tried in the person's order, one repository lookup each, until one is stored
        // for this controller (uid). An everywhere level is looked up under the reserved uid that
        // GetEverywhereAccessLevel also uses. When none is stored, AccessLevelID keeps whatever
        // the request held.
        foreach (var level in person.AccessData.Levels)
        {
            var dbLevel = await repository.GetAccessLevel(level.IsEverywhere() ? "IXRAREN_everywhere" : level.Uid, uid, token);
            if (dbLevel == null) continue;
            request.AccessLevelID = dbLevel.Id;
            break;
        }

        // Add and update answers are both read as UpdatePersonnelResponse. PersonnelID may be
        // missing, and then the id passed in is returned.
        var response = await send<UpdatePersonnelResponse>(request, httpClient, token);
        logger.LogDebug("Personnel {0} saved: {1}", person.Uid, response.IsSuccess);
        // The card string returned is the one sent, for example "786777"; a refusal gives (-1,
        // "").
        return response.IsSuccess ? (response.PersonnelID ?? id, card) : (-1, "");
    }

    /// <summary>
    /// id is the controller's personnel id; gives true only when the controller reports success.
    /// </summary>
    public async Task<bool> DeletePerson(int id, HttpClient httpClient, CancellationToken token) =>
        (await send<BaseResponse>(new DeletePersonnelRequest(_token, id), httpClient, token)).IsSuccess;

    /// <summary>
    /// Clears the personnel of the face or fingerprint terminal stored under deviceUid.
    /// </summary>
    public async Task<bool> ClearPersons(IIxdalinRepository repository, string deviceUid, string rootUid, DeviceType type,
        HttpClient httpClient, CancellationToken token)
    {
        // deviceUid and rootUid together pick the stored terminal. When none is stored, false
        // comes back and the controller is not asked.
        var device = await repository.GetDevice(deviceUid, rootUid, token);
        if (device == null) return false;
        // Only the fingerprint type picks the fingerprint clear. Every other type clears a face
        // terminal, addressed by the controller's device id.
        IIxdalinBaseRequest request = type == DeviceType.AX_IXDALIN_Fingerprint
            ? new ClearFingerprintDevicePersonnelInformationRequest(_token, device.Id)
            : new ClearFRDevicePersonnelInformationRequest(_token, device.Id);
        return (await send<BaseResponse>(request, httpClient, token)).IsSuccess;
    }

    /// <summary>
    /// The controller's levels as it lists them; null when the response holds none.
    /// </summary>
    public async Task<AccessLevelInfo[]?> GetAccessLevels(HttpClient httpClient, CancellationToken token) =>
        (await send<AccessLevelInfosQueryResponse>(new AccessLevelInfosQueryRequest(_token), httpClient, token)).AccessLevelInfos;

    /// <summary>
    /// id is the controller's level id; gives true only on reported success.
    /// </summary>
    public async Task<bool> DeleteAccessLevel(int id, HttpClient httpClient, CancellationToken token) =>
        (await send<DeleteAccessLevelResponse>(new DeleteAccessLevelRequest(_token, id), httpClient, token)).IsSuccess;

    /// <summary>
    /// Builds the everywhere level over the given controller device ids and returns the new level
    /// id, or -1.
    /// </summary>
    public Task<int> AddEverywhereAccessLevel(int[] devices, HttpClient httpClient, CancellationToken token) =>
        saveLevel(AddAccessLevelRequest.CreateEverywhereAccessLevel(_token, devices), httpClient, token);

    public Task<int> UpdateEverywhereAccessLevel(int id, int[] devices, HttpClient httpClient, CancellationToken token) =>
        saveLevel(UpdateAccessLevelRequest.CreateEverywhereAccessLevel(id, _token, devices), httpClient, token);

    /// <summary>
    /// The level is named by its uid and gets one item per device id.
    /// </summary>
    public Task<int> AddAccessLevel(IxdalinInternalAccessLevel level, HttpClient httpClient, CancellationToken token) =>
        saveLevel(new AddAccessLevelRequest(_token) { LevelName = level.Uid, UpdateLevelItems = items(level) }, httpClient, token);

    /// <summary>
    /// UpdateAccessLevelRequest reaches saveLevel as an AddAccessLevelRequest, and its answer is
    /// read as AddAccessLevelResponse, just as an add's is.
    /// </summary>
    public Task<int> UpdateAccessLevel(int id, IxdalinInternalAccessLevel level, HttpClient httpClient, CancellationToken token) =>
        saveLevel(new UpdateAccessLevelRequest(_token, id) { LevelName = level.Uid, UpdateLevelItems = items(level) }, httpClient, token);

    /// <summary>
    /// Keeps the device order; a level with no devices gives an empty item list.
    /// </summary>
    private static UpdateLevelItem[] items(IxdalinInternalAccessLevel level) =>
        level.Devices.Select(d => new UpdateLevelItem { DeviceID = d }).ToArray();

    /// <summary>
    /// Returns the level's id, or -1 when the controller refused it.
    /// </summary>
    private async Task<int> saveLevel(AddAccessLevelRequest request, HttpClient httpClient, CancellationToken token)
    {
        var response = await send<AddAccessLevelResponse>(request, httpClient, token);
        return response.IsSuccess ? response.LevelID : -1;
    }
}
