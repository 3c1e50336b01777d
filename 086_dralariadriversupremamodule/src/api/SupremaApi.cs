/*
 * Connects to a BioStar server over HTTP, streams its events, device and door status and user
 * audit records, and runs door commands, person upload, deletion and ACS clearing.
 * EnsureSessionAsync logs in lazily and detects the server version, which later picks the
 * status-poll path. With a sync Guid, Serve runs three pollers into one bounded channel and saves
 * the event index and audit date in a repository-held SupremaSystem, so a restart resumes there.
 * Upload recreates schedules, then access groups that use them, then user groups, and the
 * resulting id maps feed each user write. Clearing deletes users, access groups, access levels,
 * schedules and user groups in turn.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using dralaria.driver.suprema.module.api.client;
using dralaria.driver.suprema.module.api.models;
using dralaria.driver.suprema.module.api.models.access;
using dralaria.driver.suprema.module.api.models.audit;
using dralaria.driver.suprema.module.api.models.devices;
using dralaria.driver.suprema.module.api.models.doors;
using dralaria.driver.suprema.module.api.models.events;
using dralaria.driver.suprema.module.api.models.schedules;
using dralaria.driver.suprema.module.api.models.status;
using dralaria.driver.suprema.module.api.models.users;
using dralaria.driver.suprema.module.extensions;
using dralaria.driver.suprema.module.models;
using dralaria.driver.suprema.module.service.repository;
using dralaria.boilerplate.data.model;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using dralaria.driver.suprema.module.consts;

namespace dralaria.driver.suprema.module.api;

/// <summary>
/// BioStar 2 HTTP API implementation (event polling, device/user operations).
/// </summary>
internal sealed class SupremaApi : ISupremaApi, IDisposable
{
    /// <summary>
    /// Event id passed to every log call in this class, so all its entries share one id.
    /// </summary>
    private const int LOG_ID = 113;

    private readonly IBioStarClient _client;
    private readonly IStringLocalizer _localizer;
    private readonly ISupremaRepository _repository;
    private readonly ILogger _logger;
    /// <summary>
    /// Both version fields are written only by detectVersionAsync; after a failed detection
    /// _versionInfo is null and _detectedVersion is Unknown.
    /// </summary>
    private BioStarVersion _detectedVersion;
    private BioStarVersionInfo? _versionInfo;

    /// <inheritdoc />
    public SupremaConnectionSettings ConnectionSettings { get; }

    /// <summary>
    /// The client's base URL is set from the configured host before any call is made, so every
    /// request goes to the same server that loginAsync logs in to.
    /// </summary>
    public SupremaApi(
        IBioStarClient client,
        IStringLocalizer<SupremaLocalizer> localizer,
        ISupremaRepository repository,
        ILogger<SupremaApi> logger,
        SupremaConnectionSettings connectionSettings)
    {
        _client = client;
        _localizer = localizer;
        _repository = repository;
        _logger = logger;
        ConnectionSettings = connectionSettings;
        _client.BaseUrl = connectionSettings.Host;
    }

    /// <inheritdoc />
    public async IAsyncEnumerable<object?> Serve([EnumeratorCancellation] CancellationToken token)
    {
        // The session is opened and the repository initialised before anything is yielded, so a
        // login or init failure surfaces on the first MoveNextAsync rather than partway through
        // the stream.
        await EnsureSessionAsync(token);
        await _repository.SystemRepository.Init(token);

        try
        {
            // An empty sync Guid selects live mode: events are streamed from the current end of
            // the log and nothing is saved, so events logged while no stream runs are not replayed
            // later.
            if (ConnectionSettings.SyncGuid.Equals(Guid.Empty))
            {
                await foreach (var item in produceLiveEventsOnlyAsync(token))
                    yield return item;

                yield break;
            }

            // The saved state supplies the event index and audit date the pollers resume from; the
            // linked source lets this method stop all three producers without cancelling the
            // caller's token.
            var system = await ensureSystemStateAsync(token);
            using var sourceCts = CancellationTokenSource.CreateLinkedTokenSource(token);

            // The channel is shared by three producers, hence SingleWriter false; Wait mode makes
            // a producer pause when the consumer falls behind by the channel's capacity instead of
            // dropping items.
            var channel = Channel.CreateBounded<object?>(new BoundedChannelOptions(capacity: ApiConsts.STREAM_CHANNEL_CAPACITY)
            {
                FullMode = BoundedChannelFullMode.Wait,
                SingleReader = true,
                SingleWriter = false
            });

            // The three producers start at once and write concurrently; a producer that fails
            // completes the channel with its exception, which ends the read loop below with that
            // error.
            var eventTask = produceEventsPollAsync(channel.Writer, system, sourceCts.Token);
            var statusTask = produceStatusPollAsync(channel.Writer, sourceCts.Token);
            var auditTask = produceUserAuditAsync(channel.Writer, system, sourceCts.Token);
            try
            {
                await foreach (var item in channel.Reader.ReadAllAsync(sourceCts.Token))
                    yield return item;
            }
            finally
            {
                // Cancelling here stops every producer whether the consumer finished, stopped
                // early or the read loop threw, because in this mode the producers complete the
                // channel only on error.
                sourceCts.Cancel();
            }
            await Task.WhenAll(eventTask, statusTask, auditTask);
        }
        finally
        {
            // Logout runs on every exit path of the stream, including errors and early disposal by
            // the consumer.
            await unauthorizeAsync();
        }
    }

    /// <inheritdoc />
    public async ValueTask EnsureSessionAsync(CancellationToken cancellationToken)
    {
        // Any non-blank session id counts as a live session; nothing checks it with the server, so
        // only an absent id leads to a new login.
        if (!string.IsNullOrWhiteSpace(_client.SessionId))
        {
            return;
        }

        await loginAsync(cancellationToken);
    }

    /// <summary>
    /// Returns the version info cached by the last detection when it exists; otherwise it asks the
    /// server again and returns the answer without caching it.
    /// </summary>
    public async ValueTask<BioStarVersionInfo> GetVersionInfoAsync(CancellationToken cancellationToken)
    {
        await EnsureSessionAsync(cancellationToken);
        if (_versionInfo is not null)
            return _versionInfo;

        return await _client.GetVersionInfoAsync(cancellationToken);
    }

    internal BioStarVersion DetectedVersion => _detectedVersion;

    internal bool IsBioStarX => _detectedVersion == BioStarVersion.BioStarX;

    /// <summary>
    /// Runs before any network call, so missing credentials fail with a localized message instead
    /// of a login round trip.
    /// </summary>
    private void validateCredentials()
    {
        if (string.IsNullOrWhiteSpace(ConnectionSettings.Login) ||
            string.IsNullOrWhiteSpace(ConnectionSettings.Password))
        {
            throw new InvalidOperationException(_localizer["err_login_andor_pass_not_specified"]);
        }
    }

    private async ValueTask loginAsync(CancellationToken cancellationToken)
    {
        validateCredentials();
        _logger.LogDebug(LOG_ID, "BioStar login to {Host} as {Login}",
            ConnectionSettings.Host, ConnectionSettings.Login);

        var result = await _client.LoginAsync(ConnectionSettings.Host, createLoginRequest(), cancellationToken);

        // A response code of "2" gets one extra attempt when the client has no session id: the
        // server-side session is logged out, a failing logout is only logged, and the login is
        // sent again. If the client already holds a session id, the method returns at once and
        // skips version detection.
        if (result.Response?.Code == "2")
        {
            if (!string.IsNullOrWhiteSpace(_client.SessionId))
                return;

            _logger.LogWarning(LOG_ID, "BioStar user already logged in without local session, retrying after logout");
            try
            {
                await _client.LogoutAsync(cancellationToken);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(LOG_ID, ex, "Logout before login retry failed");
            }

            result = await _client.LoginAsync(ConnectionSettings.Host, createLoginRequest(), cancellationToken);
        }

        // Both the first and the retried login are judged here; any code other than success,
        // including a second "2", throws UnauthorizedAccessException with the server's message.
        if (result.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
        {
            throw new UnauthorizedAccessException(
                $"{_localizer["err_auth_failed"]}: {result.Response?.Message}");
        }

        // The session id is read back from the client after login, so a success code without a
        // session still fails.
        if (string.IsNullOrWhiteSpace(_client.SessionId))
        {
            throw new Exception(_localizer["err_session_id_not_valid"]);
        }

        // Version detection runs after every login that reaches this point; its failure never
        // fails the login.
        await detectVersionAsync(cancellationToken);
    }

    private async ValueTask detectVersionAsync(CancellationToken cancellationToken)
    {
        // Any detection error is logged and leaves Unknown with no version info, so later status
        // polls work from a null _versionInfo.
        try
        {
            var versionInfo = await _client.GetVersionInfoAsync(cancellationToken);
            _versionInfo = versionInfo;
            _detectedVersion = versionInfo.DetectedVersion;
            _logger.LogInformation(LOG_ID,
                "BioStar version detected: {Version} (biostarx={X}, biostar2={Two})",
                _detectedVersion, versionInfo.BioStarX, versionInfo.BioStar2);
        }
        catch (Exception ex)
        {
            _versionInfo = null;
            _detectedVersion = BioStarVersion.Unknown;
            _logger.LogWarning(LOG_ID, ex,
                "Failed to detect BioStar version; continuing as {Version}", _detectedVersion);
        }
    }

    /// <summary>
    /// Built fresh for each login call; the null-forgiving operators lean on validateCredentials
    /// having run first.
    /// </summary>
    private LoginRequest createLoginRequest() => new()
    {
        User = new LoginUser
        {
            Login_id = ConnectionSettings.Login!,
            Password = ConnectionSettings.Password!
        }
    };

    // --- Config ---

    public async ValueTask<SupremaConfig> LoadConfigAsync(CancellationToken token)
    {
        // Both searches use default requests with no paging, and ConfigExtensions merges the two
        // responses into one config.
        var deviceRes = await _client.SearchDevicesAsync(new DeviceSearchRequest(), token);
        var doorRes = await _client.SearchDoorsAsync(new DoorSearchRequest(), token);
        return ConfigExtensions.ToSupremaConfig(deviceRes, doorRes);
    }

    // --- Door control ---

    public async ValueTask DoorLockAsync(long doorId, CancellationToken cancellationToken)
    {
        // Each door command wraps the single door id into a one-row collection through
        // prepareDoorCommand.
        var req = prepareDoorCommand(doorId);
        await _client.LockDoorAsync(req, cancellationToken);
    }

    public async ValueTask DoorUnlockAsync(long doorId, CancellationToken cancellationToken)
    {
        var req = prepareDoorCommand(doorId);
        await _client.UnlockDoorAsync(req, cancellationToken);
    }

    public async ValueTask DoorOpenAsync(long doorId, CancellationToken cancellationToken)
    {
        var req = prepareDoorCommand(doorId);
        await _client.OpenDoorAsync(req, cancellationToken);
    }

    public async ValueTask DoorReleaseAsync(long doorId, CancellationToken cancellationToken)
    {
        var req = prepareDoorCommand(doorId);
        await _client.ReleaseDoorAsync(req, cancellationToken);
    }

    public async ValueTask DoorClearAlarmAsync(long doorId, CancellationToken cancellationToken)
    {
        var req = prepareDoorCommand(doorId);
        await _client.ClearDoorAlarmAsync(req, cancellationToken);
    }

    /// <inheritdoc />
    public async ValueTask<SupremaApiResult> UpsertPersonAsync(Person person,
        IReadOnlyList<SupremaDoorAccess> doors,
        SupremaAcsUploadMaps uploadMaps,
        CancellationToken cancellationToken)
    {
        // An ApiException from any step becomes a failed result with its message; other
        // exceptions, such as the plain Exception thrown by GetUserGroups, propagate to the
        // caller.
        await EnsureSessionAsync(cancellationToken);

        try
        {
            // Existing group ids are loaded first so that each input built below can have an
            // unknown user group replaced before it is sent.
            var existingGroupIds = await loadExistingUserGroupIdsAsync(cancellationToken);
            var userId = person.GetBioStarUserId();
            // A person with no BioStar id gets the server's next free id and is created with it; a
            // failure code or a blank id from that call ends the upsert with a failed result and
            // no user is created.
            if (string.IsNullOrWhiteSpace(userId))
            {
                var nextIdResp = await _client.GetNextUserIdAsync(cancellationToken);
                if (nextIdResp.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
                    return new SupremaApiResult(false, nextIdResp.Response?.Message);

                userId = nextIdResp.User?.User_id;
                if (string.IsNullOrWhiteSpace(userId))
                    return new SupremaApiResult(false, "Next user id is empty");

                var createInput = person.ToBioStarUserInput(userId, doors, uploadMaps);
                ensureExistingUserGroupOnInput(createInput, existingGroupIds, userId);
                var createResp = await _client.CreateUserAsync(
                    new CreateUserRequest { User = createInput },
                    cancellationToken);
                return toApiResult(createResp);
            }

            // With an id, the user is updated when the lookup succeeds and returns a user; for any
            // other lookup answer it is created under that same id. For example, an id "42" the
            // server does not know is created as user "42".
            var getResp = await _client.GetUserAsync(userId, cancellationToken);
            var input = person.ToBioStarUserInput(userId, doors, uploadMaps);
            ensureExistingUserGroupOnInput(input, existingGroupIds, userId);
            if (getResp.Response?.Code == ApiConsts.BIOSTAR_CODE_SUCCESS && getResp.User != null)
            {
                var updateResp = await _client.UpdateUserAsync(
                    userId,
                    new UpdateUserRequest { User = input },
                    cancellationToken);
                return toApiResult(updateResp);
            }

            var createRespNew = await _client.CreateUserAsync(
                new CreateUserRequest { User = input },
                cancellationToken);
            return toApiResult(createRespNew);
        }
        catch (ApiException ex)
        {
            return new SupremaApiResult(false, ex.Message);
        }
    }

    /// <inheritdoc />
    public async ValueTask<SupremaAcsUploadMaps> RecreateAcsObjectsForUploadAsync(
        IReadOnlyList<Person> persons,
        IReadOnlyList<SupremaDoorAccess> doors,
        CancellationToken cancellationToken)
    {
        // Access levels refer to schedule ids, so schedules are created first and their id map is
        // passed on; user groups depend on neither.
        await EnsureSessionAsync(cancellationToken);

        // Each map is keyed by the source object's ACS map key; an object that fails to be created
        // is logged and left out of its map rather than failing the upload.
        var scheduleIds = await recreateSchedulesForUploadAsync(persons, doors, cancellationToken);
        var accessGroupIds = await recreateAccessGroupsForUploadAsync(persons, doors, scheduleIds, cancellationToken);
        var userGroupIds = await recreateUserGroupsForUploadAsync(persons, cancellationToken);

        return new SupremaAcsUploadMaps(userGroupIds, accessGroupIds);
    }

    private async Task<Dictionary<string, string>> recreateSchedulesForUploadAsync(
        IReadOnlyList<Person> persons,
        IReadOnlyList<SupremaDoorAccess> doors,
        CancellationToken cancellationToken)
    {
        // Maps each timezone key to a BioStar schedule id; only timezones on access points of the
        // given doors are considered.
        var scheduleIds = new Dictionary<string, string>(StringComparer.Ordinal);
        var eligibleUids = doors.GetAccessPointUids();

        foreach (var timezone in collectDistinctTimezones(persons, eligibleUids))
        {
            var key = timezone.GetAcsMapKey();
            if (key is null || scheduleIds.ContainsKey(key))
                continue;

            // An always-timezone is mapped to schedule id "1" without creating anything on the
            // server.
            if (timezone.IsAlwaysTimezone())
            {
                scheduleIds[key] = "1";
                continue;
            }

            try
            {
                var createScheduleResp = await _client.CreateScheduleAsync(
                    new CreateScheduleRequest { Schedule = timezone.ToCreateScheduleInput(key) },
                    cancellationToken);
                // A failure code or a missing schedule id counts as a failure; the key stays out
                // of the map and the loop moves on to the next timezone.
                if (createScheduleResp.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS ||
                    string.IsNullOrWhiteSpace(createScheduleResp.Schedule?.Id))
                {
                    _logger.LogWarning(LOG_ID,
                        "Failed to recreate schedule {ScheduleKey} during upload: {Message}",
                        key, createScheduleResp.Response?.Message);
                    continue;
                }

                scheduleIds[key] = createScheduleResp.Schedule.Id;
            }
            catch (ApiException ex)
            {
                _logger.LogWarning(LOG_ID, ex, "Failed to recreate schedule {ScheduleKey} during upload", key);
            }
        }

        return scheduleIds;
    }

    private async Task<Dictionary<string, string>> recreateAccessGroupsForUploadAsync(
        IReadOnlyList<Person> persons,
        IReadOnlyList<SupremaDoorAccess> doors,
        IReadOnlyDictionary<string, string> scheduleIds,
        CancellationToken cancellationToken)
    {
        // Each level needs two objects: an access level holding the door items and an access group
        // pointing at it; the map stores the access group id per level key.
        var accessGroupIds = new Dictionary<string, string>(StringComparer.Ordinal);
        var eligibleUids = doors.GetAccessPointUids();

        foreach (var level in collectDistinctLevels(persons, eligibleUids))
        {
            var key = level.GetAcsMapKey();
            if (key is null || accessGroupIds.ContainsKey(key))
                continue;

            try
            {
                // The door list and schedule map decide the level's items; a level whose items
                // come out empty is skipped, so no empty access level is created.
                var createAccessLevelInput = level.ToCreateAccessLevelInput(key, doors, scheduleIds);
                if (createAccessLevelInput.Access_level_items is null || createAccessLevelInput.Access_level_items.Count == 0)
                {
                    _logger.LogWarning(LOG_ID,
                        "Skipping access group recreation for level {LevelKey}: no door items", key);
                    continue;
                }

                var createAccessLevelResp = await _client.CreateAccessLevelAsync(
                    new CreateAccessLevelRequest { AccessLevel = createAccessLevelInput },
                    cancellationToken);
                // The access group references the level by integer id, so a level id that does not
                // parse as int is treated like a failed create.
                if (createAccessLevelResp.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS ||
                    string.IsNullOrWhiteSpace(createAccessLevelResp.AccessLevel?.Id) ||
                    !int.TryParse(createAccessLevelResp.AccessLevel.Id, out var accessLevelId))
                {
                    _logger.LogWarning(LOG_ID,
                        "Failed to recreate access level for {LevelKey} during upload: {Message}",
                        key, createAccessLevelResp.Response?.Message);
                    continue;
                }

                // The group gets the one access level and an empty description; its name comes
                // from CreateBioStarObjectName with the level name, key and the BioStar name
                // length bound.
                var createAccessGroupResp = await _client.CreateAccessGroupAsync(
                    new CreateAccessGroupRequest
                    {
                        AccessGroup = new CreateAccessGroupInput
                        {
                            Name = level.Name.CreateBioStarObjectName(key, ApiConsts.BIOSTAR_NAME_MAX_LENGTH),
                            Description = "",
                            Access_levels =
                            [
                                new CreateAccessLevelIdRef { Id = accessLevelId }
                            ]
                        }
                    },
                    cancellationToken);
                if (createAccessGroupResp.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS ||
                    string.IsNullOrWhiteSpace(createAccessGroupResp.AccessGroup?.Id))
                {
                    _logger.LogWarning(LOG_ID,
                        "Failed to recreate access group for {LevelKey} during upload: {Message}",
                        key, createAccessGroupResp.Response?.Message);
                    continue;
                }

                accessGroupIds[key] = createAccessGroupResp.AccessGroup.Id;
            }
            catch (ApiException ex)
            {
                _logger.LogWarning(LOG_ID, ex, "Failed to recreate access group for level {LevelKey} during upload", key);
            }
        }

        return accessGroupIds;
    }

    private async Task<Dictionary<string, string>> recreateUserGroupsForUploadAsync(
        IReadOnlyList<Person> persons,
        CancellationToken cancellationToken)
    {
        // Maps each department key to a user group id.
        var departmentIds = new Dictionary<string, string>(StringComparer.Ordinal);

        foreach (var department in collectDistinctDepartments(persons))
        {
            var key = department.GetAcsMapKey();
            if (key is null || departmentIds.ContainsKey(key))
                continue;

            // A department with neither name nor uid maps to group id "1", the same id every
            // created group uses as its parent, and no group is created for it.
            if (string.IsNullOrWhiteSpace(department.Name) && string.IsNullOrWhiteSpace(department.Uid))
            {
                departmentIds[key] = 1.ToString(CultureInfo.InvariantCulture);
                continue;
            }

            try
            {
                // Each new group is created under parent id 1 at the configured depth, named from
                // the department name and key within the BioStar name length bound.
                var createUserGroupResp = await _client.CreateUserGroupAsync(
                    new CreateUserGroupRequest
                    {
                        UserGroup = new CreateUserGroupInput
                        {
                            Parent_id = new UserGroupParentRef
                            {
                                Id = 1
                            },
                            Depth = ApiConsts.ACS_USER_GROUP_CREATE_DEPTH,
                            Name = department.Name.CreateBioStarObjectName(key, ApiConsts.BIOSTAR_NAME_MAX_LENGTH)
                        }
                    },
                    cancellationToken);
                if (createUserGroupResp.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS ||
                    string.IsNullOrWhiteSpace(createUserGroupResp.UserGroup?.Id))
                {
                    _logger.LogWarning(LOG_ID,
                        "Failed to recreate user group for department {DepartmentKey} during upload: {Message}",
                        key, createUserGroupResp.Response?.Message);
                    continue;
                }

                departmentIds[key] = createUserGroupResp.UserGroup.Id;
            }
            catch (ApiException ex)
            {
                _logger.LogWarning(LOG_ID, ex,
                    "Failed to recreate user group for department {DepartmentKey} during upload", key);
            }
        }

        return departmentIds;
    }

    /// <summary>
    /// Lazily yields one level per ACS map key, first occurrence winning, and only levels with at
    /// least one access point among the given uids; levels with a null key are dropped.
    /// </summary>
    private static IEnumerable<Level> collectDistinctLevels(
        IReadOnlyList<Person> persons,
        ISet<string> accessPointUids)
    {
        var seen = new HashSet<string>(StringComparer.Ordinal);
        foreach (var person in persons)
        {
            foreach (var level in person.AccessData.Levels)
            {
                if (!level.AccessPoints.Any(ap => accessPointUids.Contains(ap.Uid)))
                    continue;
                var key = level.GetAcsMapKey();
                if (key is null || !seen.Add(key))
                    continue;
                yield return level;
            }
        }
    }

    /// <summary>
    /// Lazily yields the distinct timezones of eligible access points only. For example, a level
    /// with point A (eligible, timezone T1) and point B (not eligible, T2) contributes T1 alone,
    /// and T1 met again on another person's level is not yielded twice.
    /// </summary>
    private static IEnumerable<Timezone> collectDistinctTimezones(
        IReadOnlyList<Person> persons,
        ISet<string> accessPointUids)
    {
        var seen = new HashSet<string>(StringComparer.Ordinal);
        foreach (var person in persons)
        {
            foreach (var level in person.AccessData.Levels)
            {
                if (!level.AccessPoints.Any(ap => accessPointUids.Contains(ap.Uid)))
                    continue;
                foreach (var accessPoint in level.AccessPoints)
                {
                    if (!accessPointUids.Contains(accessPoint.Uid))
                        continue;
                    var timezone = accessPoint.Timezone;
                    var key = timezone.GetAcsMapKey();
                    if (key is null || !seen.Add(key))
                        continue;
                    yield return timezone;
                }
            }
        }
    }

    /// <summary>
    /// Yields one department per distinct key in person order; persons whose department has a null
    /// key are skipped.
    /// </summary>
    private static IEnumerable<Department> collectDistinctDepartments(IReadOnlyList<Person> persons)
    {
        var seen = new HashSet<string>(StringComparer.Ordinal);
        foreach (var person in persons)
        {
            var department = person.Department;
            var key = department.GetAcsMapKey();
            if (key is null || !seen.Add(key))
                continue;
            yield return department;
        }
    }

    public async ValueTask<SupremaApiResult> DeletePersonAsync(Person person, CancellationToken cancellationToken)
    {
        await EnsureSessionAsync(cancellationToken);

        var userId = person.GetBioStarUserId();
        // A person with no id, or with the protected user id, reports success without any call, so
        // the protected user is not deleted here.
        if (string.IsNullOrWhiteSpace(userId) || userId == ApiConsts.PROTECTED_USER_ID)
            return new SupremaApiResult(true);

        try
        {
            var resp = await _client.DeleteUserAsync(userId, cancellationToken);
            return toApiResult(resp);
        }
        catch (ApiException ex)
        {
            return new SupremaApiResult(false, ex.Message);
        }
    }

    /// <inheritdoc />
    public async ValueTask<SupremaApiResult> ClearAcsDatabaseAsync(CancellationToken cancellationToken)
    {
        // Each clear step returns how many objects it could not delete; listing or reading
        // failures abort the whole clear, while single delete failures are only counted.
        await EnsureSessionAsync(cancellationToken);

        int skippedCount;
        try
        {
            // Users go before the groups they sit in, and access groups are read for their access
            // level ids before those levels are deleted.
            skippedCount = await clearAllUsersAsync(cancellationToken);
            // Shared between the two access steps: clearAllAccessGroupsAsync fills it with the
            // level ids of every group it reads and clearAccessLevelsAsync then deletes exactly
            // those levels.
            var skippedAccessLevelIds = new HashSet<string>(StringComparer.Ordinal);
            skippedCount += await clearAllAccessGroupsAsync(skippedAccessLevelIds, cancellationToken);
            skippedCount += await clearAccessLevelsAsync(skippedAccessLevelIds, cancellationToken);
            skippedCount += await clearAllSchedulesAsync(cancellationToken);
            skippedCount += await clearAllUserGroupsAsync(cancellationToken);
        }
        catch (SupremaClearAbortedException ex)
        {
            // An abort reports failure with the message; steps already done are not undone, and
            // cancellation propagates as an exception rather than a result.
            _logger.LogError(LOG_ID, ex, "ACS clear aborted");
            return new SupremaApiResult(false, ex.Message);
        }

        if (skippedCount > 0)
        {
            _logger.LogWarning(LOG_ID,
                "ACS clear completed with {SkippedCount} skipped object(s)", skippedCount);
        }

        // A success result can still carry skipped objects; callers see them in SkippedCount.
        return new SupremaApiResult(true, SkippedCount: skippedCount);
    }

    private async Task<int> clearAllUsersAsync(CancellationToken cancellationToken)
    {
        // Listing failures other than cancellation are wrapped in SupremaClearAbortedException so
        // ClearAcsDatabaseAsync turns them into a failed result.
        ICollection<UserGroup> groups;
        try
        {
            groups = await GetUserGroups(cancellationToken);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw new SupremaClearAbortedException("Failed to list user groups before clearing users", ex);
        }

        // The first listed group is taken as the group whose users are searched; with no group or
        // a blank id, nothing is deleted and zero is returned.
        var rootGroup = groups.FirstOrDefault();
        if (rootGroup is null || string.IsNullOrWhiteSpace(rootGroup.Id))
            return 0;

        var skippedCount = 0;
        // Users come back ordered by id ascending and deleted ones drop out of later searches, so
        // the offset only grows by users that stay behind: the protected user and users whose
        // delete failed. For example, a page holding the protected user and two failed deletes
        // moves the next search to offset 3, past those three.
        var residualOffset = 0;
        // The loop also stops after ACS_CLEAR_MAX_ITERATIONS pages, or when cancellation is seen
        // at the top, in which case the count so far is returned without an exception.
        for (var iteration = 0; iteration < ApiConsts.ACS_CLEAR_MAX_ITERATIONS && !cancellationToken.IsCancellationRequested; iteration++)
        {
            UserSearchPage page;
            try
            {
                page = await SearchUsersInGroup(rootGroup.Id, limit: ApiConsts.USER_DELETE_BATCH_SIZE, offset: residualOffset, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SupremaClearAbortedException(
                    "Failed to search users during ACS clear", ex);
            }

            // An empty page means no users remain past the residual offset.
            if (page.Rows.Count == 0)
                break;

            // Rows without a user id are dropped here and do not move the offset.
            var userIds = page.Rows
                .Select(row => row.User_id)
                .Where(id => !string.IsNullOrWhiteSpace(id))
                .Select(id => id!)
                .ToArray();

            var deletedInPage = 0;
            foreach (var userId in userIds)
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (userId == ApiConsts.PROTECTED_USER_ID)
                {
                    residualOffset++;
                    continue;
                }

                var deleted = await deleteWithRetryAsync(
                    ct => _client.DeleteUserAsync(userId, ct),
                    $"user {userId}",
                    cancellationToken);
                if (deleted)
                {
                    deletedInPage++;
                }
                else
                {
                    skippedCount++;
                    residualOffset++;
                }
            }

            // A page with no successful delete ends the user clear, so a page of failures is not
            // fetched again and again; users still present then stay on the server.
            if (deletedInPage == 0)
                break;
        }

        return skippedCount;
    }

    /// <summary>
    /// Retries a failed ACS object delete with a fixed delay between attempts.
    /// Returns <c>true</c> when the delete succeeds; returns <c>false</c> after all
    /// attempts fail (caller can skip the object and continue with the rest of the
    /// clear operation).
    /// </summary>
    private async Task<bool> deleteWithRetryAsync(
        Func<CancellationToken, Task<BioStarApiResponse>> deleteOperation,
        string what,
        CancellationToken cancellationToken)
    {
        const int maxRetries = ApiConsts.ACS_CLEAR_MAX_RETRIES;
        var delay = TimeSpan.FromMilliseconds(ApiConsts.ACS_CLEAR_RETRY_DELAY_MS);

        // attempt counts from 1 and is compared with maxRetries, so maxRetries is the total number
        // of attempts. For example, with 3: fail, wait, fail, wait, fail, then an error is logged
        // and false returned.
        for (var attempt = 1; ; attempt++)
        {
            cancellationToken.ThrowIfCancellationRequested();

            string failure;
            try
            {
                var response = await deleteOperation(cancellationToken);
                // A response whose code is not success counts as a failure just like an
                // ApiException; any other exception type leaves this method uncaught.
                if (toApiResult(response).Success)
                    return true;

                failure = $"code {response?.Response?.Code}: {response?.Response?.Message}";
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (ApiException ex)
            {
                failure = ex.Message;
            }

            if (attempt >= maxRetries)
            {
                _logger.LogError(LOG_ID,
                    "Failed to delete {What} during ACS clear after {Attempts} attempts ({Reason}), skipping",
                    what, attempt, failure);
                return false;
            }

            _logger.LogWarning(LOG_ID,
                "Delete of {What} failed ({Reason}), retry {Attempt}/{MaxRetries} in {DelayMs} ms",
                what, failure, attempt, maxRetries, (int)delay.TotalMilliseconds);

            // The delay takes the token, so cancellation during the wait throws instead of trying
            // again.
            await Task.Delay(delay, cancellationToken);
        }
    }

    private async Task<int> clearAllAccessGroupsAsync(ISet<string> accessLevelIds, CancellationToken cancellationToken)
    {
        ICollection<BioStarAccessGroupListItem> accessGroups;
        try
        {
            accessGroups = await GetAccessGroups(cancellationToken);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw new SupremaClearAbortedException("Failed to list access groups during ACS clear", ex);
        }

        var skippedCount = 0;
        foreach (var group in accessGroups)
        {
            // Groups with an id of zero or less are passed over and not counted as skipped.
            if (group.Id <= 0)
                continue;

            var accessGroupId = group.Id.ToString();

            try
            {
                // The group's access level ids are read before its delete so they are still known
                // afterwards; a read failure aborts the clear. The ids are kept even when the
                // later delete fails, so their levels are still attempted.
                var detail = await GetAccessGroup(accessGroupId, cancellationToken);
                if (detail?.Access_levels is not null)
                {
                    foreach (var level in detail.Access_levels)
                    {
                        if (!string.IsNullOrWhiteSpace(level.Id))
                            accessLevelIds.Add(level.Id);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SupremaClearAbortedException(
                    $"Failed to read access group {accessGroupId} during ACS clear", ex);
            }

            var deleted = await deleteWithRetryAsync(
                ct => _client.DeleteAccessGroupAsync(accessGroupId, ct),
                $"access group {accessGroupId}",
                cancellationToken);
            if (!deleted)
                skippedCount++;
        }

        return skippedCount;
    }

    private async Task<int> clearAccessLevelsAsync(ISet<string> accessLevelIds, CancellationToken cancellationToken)
    {
        var skippedCount = 0;
        // Only levels referenced by an access group listed in the previous step are deleted here;
        // each failure adds one to the skipped count.
        foreach (var accessLevelId in accessLevelIds)
        {
            var deleted = await deleteWithRetryAsync(
                ct => _client.DeleteAccessLevelAsync(accessLevelId, ct),
                $"access level {accessLevelId}",
                cancellationToken);
            if (!deleted)
                skippedCount++;
        }

        return skippedCount;
    }

    private async Task<int> clearAllSchedulesAsync(CancellationToken cancellationToken)
    {
        var skippedCount = 0;
        // Uses the same residual-offset paging as the user clear, without an iteration cap: blank
        // ids, the protected schedule and failed deletes push the offset forward, while deleted
        // schedules drop out of the next page.
        var residualOffset = 0;
        while (!cancellationToken.IsCancellationRequested)
        {
            ICollection<BioStarScheduleListItem> schedules;
            try
            {
                schedules = await GetSchedules(limit: ApiConsts.SCHEDULE_SEARCH_PAGE_SIZE, offset: residualOffset, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SupremaClearAbortedException(
                    $"Failed to list schedules during ACS clear at offset {residualOffset}", ex);
            }

            if (schedules.Count == 0)
                break;

            var deletedInPage = 0;
            foreach (var schedule in schedules)
            {
                // Blank and protected schedules move the offset but are not counted as skipped.
                if (string.IsNullOrWhiteSpace(schedule.Id) || schedule.Id == ApiConsts.PROTECTED_SCHEDULE_ID)
                {
                    residualOffset++;
                    continue;
                }

                var deleted = await deleteWithRetryAsync(
                    ct => _client.DeleteScheduleAsync(schedule.Id, ct),
                    $"schedule {schedule.Id}",
                    cancellationToken);
                if (deleted)
                {
                    deletedInPage++;
                }
                else
                {
                    skippedCount++;
                    residualOffset++;
                }
            }

            // Stops after a page where nothing was deleted, for example a page made only of the
            // protected schedule.
            if (deletedInPage == 0)
                break;
        }

        return skippedCount;
    }

    private async Task<int> clearAllUserGroupsAsync(CancellationToken cancellationToken)
    {
        ICollection<UserGroup> groups;
        try
        {
            groups = await GetUserGroups(cancellationToken);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw new SupremaClearAbortedException("Failed to list user groups during ACS clear", ex);
        }

        var skippedCount = 0;
        // Each group id must parse as an integer; ids that do not, and the protected group id, are
        // left in place without counting as skipped.
        foreach (var group in groups)
        {
            if (string.IsNullOrWhiteSpace(group.Id) || !int.TryParse(group.Id, out var groupId))
                continue;
            if (groupId == ApiConsts.PROTECTED_USER_GROUP_ID)
                continue;

            var deleted = await deleteWithRetryAsync(
                ct => _client.DeleteUserGroupAsync(group.Id, ct),
                $"user group {group.Id}",
                cancellationToken);
            if (!deleted)
                skippedCount++;
        }

        return skippedCount;
    }

    /// <summary>
    /// A non-success code throws a plain Exception with the server message; on success the user is
    /// returned as the client gave it.
    /// </summary>
    public async ValueTask<BioStarUser> GetUser(string userId, CancellationToken cancellationToken)
    {
        var result = await _client.GetUserAsync(userId, cancellationToken);
        if (result.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
        {
            throw new Exception("Failed to get users: " + result.Response?.Message);
        }

        return result.User!;
    }

    public async ValueTask<UserSearchPage> SearchUsersInGroup(string groupId, int limit, int offset,
        CancellationToken cancellationToken)
    {
        // A group id that is not an integer yields an empty page without calling the server.
        if (!int.TryParse(groupId, out var groupIdInt))
        {
            return new UserSearchPage();
        }

        // Users are ordered by id ascending, which keeps offsets stable between pages and is what
        // the clear's residual offset builds on.
        var request = new UserAdvanceSearchRequest
        {
            Limit = limit,
            Offset = offset,
            Order_by = ApiConsts.USER_ORDER_BY_ID_ASC,
            User_operator_level_id = ApiConsts.USER_OPERATOR_LEVEL_ALL,
            User_group_ids = [groupIdInt]
        };

        var result = await _client.SearchUsersAdvanceAsync(request, cancellationToken);
        if (result.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
        {
            throw new Exception("Failed to get users: " + result.Response?.Message);
        }

        var users = result.UserCollection?.Rows?.ToList() ?? new List<UserListItem>();
        // Total falls back to the row count when the server leaves it out.
        var total = result.UserCollection?.Total ?? users.Count;
        return new UserSearchPage { Total = total, Rows = users };
    }

    /// <summary>
    /// Merges users from every user group into one list, removing duplicates by user id, sorting
    /// ordinally and only then applying offset and limit in memory, so each call reads every group
    /// in full. For example, groups holding u1, u2 and u2, u3 give u1, u2, u3; offset 1 and limit 1
    /// return u2 with Total 3.
    /// </summary>
    public async ValueTask<UserSearchPage> SearchAllUsers(int limit, int offset, CancellationToken cancellationToken)
    {
        _logger.LogDebug(LOG_ID, "BioSTAR: SearchAllUsers started, limit={Limit}, offset={Offset}", limit, offset);
        _logger.LogDebug(LOG_ID, "BioSTAR: SearchAllUsers calling GetUserGroups");
        var groups = await GetUserGroups(cancellationToken);
        _logger.LogDebug(LOG_ID, "BioSTAR: SearchAllUsers.GetUserGroups completed, count={Count}", groups.Count);
        var groupIds = groups
            .Where(g => !string.IsNullOrWhiteSpace(g.Id))
            .ToList();

        if (groupIds.Count == 0)
        {
            _logger.LogDebug(LOG_ID, "BioSTAR: SearchAllUsers completed, no groups to search");
            return new UserSearchPage();
        }

        var seenUserIds = new HashSet<string>(StringComparer.Ordinal);
        var allRows = new List<UserListItem>();

        foreach (var group in groupIds)
        {
            var groupOffset = 0;
            while (!cancellationToken.IsCancellationRequested)
            {
                _logger.LogDebug(LOG_ID,
                    "BioSTAR: SearchAllUsers calling SearchUsersInGroup groupId={GroupId}, offset={Offset}",
                    group.Id, groupOffset);
                var page = await SearchUsersInGroup(group.Id!, limit: ApiConsts.USER_SEARCH_PAGE_SIZE, groupOffset, cancellationToken);
                _logger.LogDebug(LOG_ID,
                    "BioSTAR: SearchAllUsers.SearchUsersInGroup completed groupId={GroupId}, rows={Rows}, total={Total}",
                    group.Id, page.Rows.Count, page.Total);
                foreach (var row in page.Rows)
                {
                    if (string.IsNullOrWhiteSpace(row.User_id))
                        continue;
                    if (seenUserIds.Add(row.User_id))
                        allRows.Add(row);
                }

                // A group's paging ends on an empty page or once the rows read reach its reported
                // total; a cancellation request ends it too, leaving the result partial.
                groupOffset += page.Rows.Count;
                if (page.Rows.Count == 0 || groupOffset >= page.Total)
                    break;
            }
        }

        // Ordinal order on string ids, so "10" sorts before "9".
        allRows.Sort(static (left, right) =>
            string.Compare(left.User_id, right.User_id, StringComparison.Ordinal));

        _logger.LogDebug(LOG_ID, "BioSTAR: SearchAllUsers completed, uniqueUsers={Count}", allRows.Count);
        return new UserSearchPage
        {
            Total = allRows.Count,
            Rows = allRows.Skip(offset).Take(limit).ToList()
        };
    }

    /// <summary>
    /// A non-success code throws a plain Exception carrying the code; a response with no collection
    /// gives an empty list.
    /// </summary>
    public async ValueTask<ICollection<UserGroup>> GetUserGroups(CancellationToken cancellationToken)
    {
        var result = await _client.ListUserGroupsAsync(cancellationToken);
        if (result.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
        {
            throw new Exception("Failed to get user groups: " + result.Response?.Code);
        }

        return result.UserGroupCollection?.Rows ?? new List<UserGroup>();
    }

    /// <summary>
    /// Looks the group up in the full group list by exact id; a blank id returns null without a
    /// call.
    /// </summary>
    public async ValueTask<UserGroup?> GetUserGroup(string? groupId, CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(groupId))
        {
            return null;
        }

        var groups = await GetUserGroups(cancellationToken);
        return groups.FirstOrDefault(g => g.Id == groupId);
    }

    /// <summary>
    /// Like the other getters below, a non-success code throws a plain Exception with the code, and
    /// a missing collection yields an empty list.
    /// </summary>
    public async ValueTask<ICollection<BioStarAccessGroupListItem>> GetAccessGroups(CancellationToken cancellationToken)
    {
        var result = await _client.SearchAccessGroupsAsync(new AccessGroupSearchRequest(), cancellationToken);
        if (result.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
        {
            throw new Exception("Failed to get access groups: " + result.Response?.Code);
        }

        return result.AccessGroupCollection?.Rows ?? new List<BioStarAccessGroupListItem>();
    }

    public async ValueTask<BioStarAccessGroup?> GetAccessGroup(string accessGroupId, CancellationToken cancellationToken)
    {
        var result = await _client.GetAccessGroupAsync(accessGroupId, cancellationToken);
        if (result.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
        {
            throw new Exception($"Failed to get access group {accessGroupId}: " + result.Response?.Code);
        }

        return result.AccessGroup;
    }

    public async ValueTask<BioStarAccessLevelDetail?> GetAccessLevel(string accessLevelId, CancellationToken cancellationToken)
    {
        var result = await _client.GetAccessLevelAsync(accessLevelId, cancellationToken);
        if (result.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
        {
            throw new Exception($"Failed to get access level {accessLevelId}: " + result.Response?.Code);
        }

        return result.AccessLevel;
    }

    /// <summary>
    /// Paging is left to the caller through limit and offset, as the schedule clear does.
    /// </summary>
    public async ValueTask<ICollection<BioStarScheduleListItem>> GetSchedules(int limit, int offset, CancellationToken cancellationToken)
    {
        var result = await _client.GetSchedulesAsync(limit, offset, cancellationToken);
        if (result.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
        {
            throw new Exception("Failed to get schedules: " + result.Response?.Code);
        }

        return result.ScheduleCollection?.Rows ?? new List<BioStarScheduleListItem>();
    }

    public async ValueTask<BioStarScheduleDetail?> GetSchedule(string scheduleId, CancellationToken cancellationToken)
    {
        var result = await _client.GetScheduleAsync(scheduleId, cancellationToken);
        if (result.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
        {
            throw new Exception($"Failed to get schedule {scheduleId}: " + result.Response?.Code);
        }

        return result.Schedule;
    }

    public void Dispose()
    {
    }

    // --- Serve implementation ---

    private async IAsyncEnumerable<object?> produceLiveEventsOnlyAsync(
        [EnumeratorCancellation] CancellationToken token)
    {
        // Here the poller is the only writer, and it completes the channel on its way out, which
        // ends the read loop below.
        var channel = Channel.CreateBounded<object?>(new BoundedChannelOptions(capacity: ApiConsts.STREAM_CHANNEL_CAPACITY)
        {
            FullMode = BoundedChannelFullMode.Wait,
            SingleReader = true,
            SingleWriter = true
        });

        var writeTask = produceEventsPollWithoutPersistenceAsync(channel.Writer, token);

        await foreach (var item in channel.Reader.ReadAllAsync(token))
            yield return item;

        // The write task is awaited after the reader finishes, so the iterator does not end before
        // the poller does.
        await writeTask;
    }

    private async Task produceEventsPollWithoutPersistenceAsync(ChannelWriter<object?> writer, CancellationToken token)
    {
        try
        {
            // The cursor starts at the log's current last index, so only events logged after the
            // stream starts are emitted; the connection message follows the first successful index
            // read.
            var cursor = await getLastLogIndexAsync(token);
            await writer.WriteAsync(new SupremaConnection(true), token);
            while (!token.IsCancellationRequested)
            {
                var lastIndex = await getLastLogIndexAsync(token);
                // Only rows past the cursor are read, from cursor + 1 through lastIndex; rows with
                // index 0 are skipped and the cursor moves to the highest index written.
                if (lastIndex > cursor)
                {
                    await foreach (var evt in readLogAsync(cursor + 1, lastIndex, token))
                    {
                        if (evt.IndexInt == 0)
                            continue;
                        await writer.WriteAsync(evt, token);
                        if (evt.IndexInt > cursor)
                        {
                            cursor = evt.IndexInt;
                        }
                    }
                }

                await Task.Delay(ApiConsts.EVENT_POLL_INTERVAL_MS, token);
            }
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            // Normal cancellation when token is cancelled
        }
        catch (Exception ex)
        {
            // The error completes the channel so the reader sees it; the TryComplete in finally
            // then returns false and changes nothing.
            writer.TryComplete(ex);
            throw;
        }
        finally
        {
            // On normal cancellation this completes the channel without error, which ends the
            // consumer's loop.
            writer.TryComplete();
        }
    }

    private async Task produceEventsPollAsync(
        ChannelWriter<object?> writer, SupremaSystem system, CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                var lastIndex = await getLastLogIndexAsync(token);
                // Resumes from the saved index, so after a restart events logged while the stream
                // was down are read too.
                if (lastIndex > system.LastEventIndex)
                {
                    await foreach (var evt in readLogAsync(system.LastEventIndex + 1, lastIndex, token))
                    {
                        if (evt.IndexInt == 0)
                            continue;
                        await writer.WriteAsync(evt, token);
                        // The event is written before the new index is saved, so a stop between
                        // the two can deliver that event again on the next start; state is saved
                        // once per event.
                        if (evt.IndexInt > system.LastEventIndex)
                        {
                            system.LastEventIndex = evt.IndexInt;
                            await updateSystemStateAsync(system, token);
                        }
                    }
                }

                await Task.Delay(ApiConsts.EVENT_POLL_INTERVAL_MS, token);
            }
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            // Normal cancellation when token is cancelled
        }
        catch (Exception ex)
        {
            // Unlike the live poller, nothing completes the channel on normal cancellation; Serve
            // stops its reader through the linked token instead.
            writer.TryComplete(ex);
            throw;
        }
    }

    private async Task produceStatusPollAsync(ChannelWriter<object?> writer, CancellationToken token)
    {
        try
        {
            var connected = false;
            while (!token.IsCancellationRequested)
            {
                var status = await getStatusAsync(token);
                // The connection message goes out once, only after the first status read succeeds;
                // in sync mode this is the only producer that sends it.
                if (!connected)
                {
                    connected = true;
                    await writer.WriteAsync(new SupremaConnection(true), token);
                }

                await writer.WriteAsync(status, token);
                // Status and audit polling wait PollPeriodMs between rounds, while event polling
                // uses the fixed EVENT_POLL_INTERVAL_MS.
                await Task.Delay(ConnectionSettings.PollPeriodMs, token);
            }
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            // Normal cancellation when token is cancelled
        }
        catch (Exception ex)
        {
            writer.TryComplete(ex);
            throw;
        }
    }

    private async Task produceUserAuditAsync(
        ChannelWriter<object?> writer, SupremaSystem system, CancellationToken token)
    {
        try
        {
            // A saved state without an audit date starts auditing from now, so older audit records
            // are not replayed.
            if (!system.LastUserAuditDate.HasValue)
            {
                system.LastUserAuditDate = DateTime.UtcNow;
                await updateSystemStateAsync(system, token);
            }

            while (!token.IsCancellationRequested)
            {
                await pollDataAuditOnceAsync(writer, system, token);
                await Task.Delay(ConnectionSettings.PollPeriodMs, token);
            }
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            // Normal cancellation when token is cancelled
        }
        catch (Exception ex)
        {
            writer.TryComplete(ex);
            throw;
        }
    }

    private async ValueTask pollDataAuditOnceAsync(
        ChannelWriter<object?> writer, SupremaSystem system, CancellationToken token)
    {
        // One round covers since to now for both the user and the user-group menu; the two share
        // processedKeys, so a record key seen in the first menu is dropped in the second.
        var since = system.LastUserAuditDate ?? DateTime.UtcNow;
        var until = DateTime.UtcNow;
        var processedKeys = new HashSet<string>();

        DateTime? userMaxDate = await pollUserAuditMenuAsync(writer, since, until, processedKeys, token);
        DateTime? groupMaxDate = await pollUserGroupAuditMenuAsync(writer, since, until, processedKeys, token);
        // The saved date moves to the latest parsed audit date of the round and stays when nothing
        // was emitted; since searchAuditAsync keeps only dates after since, records at the saved
        // instant are not emitted again. For example, rows at 10:00:01 and 10:00:05 set the date
        // to 10:00:05.
        DateTime? maxDate = mergeAuditDates(userMaxDate, groupMaxDate);
        if (maxDate.HasValue)
        {
            system.LastUserAuditDate = maxDate;
            await updateSystemStateAsync(system, token);
        }
    }

    /// <summary>
    /// Null-aware maximum: a null side yields the other, and two nulls yield null.
    /// </summary>
    private static DateTime? mergeAuditDates(DateTime? left, DateTime? right)
    {
        if (!left.HasValue)
            return right;
        if (!right.HasValue)
            return left;
        return left.Value > right.Value ? left : right;
    }

    private async ValueTask<DateTime?> pollUserAuditMenuAsync(
        ChannelWriter<object?> writer,
        DateTime since,
        DateTime until,
        HashSet<string> processedKeys,
        CancellationToken token)
    {
        DateTime? maxDate = null;
        await foreach (var row in searchAuditAsync(since, until, ApiConsts.AUDIT_MENU_USER, token))
        {
            var dedupKey = row.BuildDedupKey();
            if (!processedKeys.Add(dedupKey))
                continue;

            BioStarUser? user = null;
            var action = row.GetUserAuditAction();
            // Add and update records carry the current user when it can be loaded; a failed load
            // is logged and the record is still written with no user.
            if ((action == UserAuditAction.Add || action == UserAuditAction.Update) &&
                row.TryParseTarget(out var userId, out _))
            {
                try
                {
                    user = await GetUser(userId, token);
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(LOG_ID, ex, "Failed to load user {UserId} for audit event", userId);
                }
            }

            // The target is parsed again here for validity; a record that fails is skipped and its
            // date does not count toward the new audit date.
            if (!row.TryParseTarget(out var wsUid, out var wsEvent))
            {
                _logger.LogWarning(LOG_ID, "Skipping audit record with invalid TARGET: {Target}", row.TARGET);
                continue;
            }

            await writer.WriteAsync(new SupremaUserAudit(row, user), token);
            maxDate = mergeAuditDates(maxDate, getAuditDate(row));
        }

        return maxDate;
    }

    private async ValueTask<DateTime?> pollUserGroupAuditMenuAsync(
        ChannelWriter<object?> writer,
        DateTime since,
        DateTime until,
        HashSet<string> processedKeys,
        CancellationToken token)
    {
        DateTime? maxDate = null;
        await foreach (var row in searchAuditAsync(since, until, ApiConsts.AUDIT_MENU_USER_GROUP, token))
        {
            var dedupKey = row.BuildDedupKey();
            if (!processedKeys.Add(dedupKey))
                continue;

            // The target is checked before any lookup, so an invalid record costs no call.
            if (!row.TryParseTarget(out var groupId, out _))
            {
                _logger.LogWarning(LOG_ID, "Skipping user group audit record with invalid TARGET: {Target}", row.TARGET);
                continue;
            }

            UserGroup? group = null;
            var action = row.GetUserAuditAction();
            // GetUserGroup reads the full group list for each add or update record.
            if (action == UserAuditAction.Add || action == UserAuditAction.Update)
            {
                try
                {
                    group = await GetUserGroup(groupId, token);
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(LOG_ID, ex, "Failed to load user group {GroupId} for audit event", groupId);
                }
            }

            await writer.WriteAsync(new SupremaUserGroupAudit(row, group), token);
            maxDate = mergeAuditDates(maxDate, getAuditDate(row));
        }

        return maxDate;
    }

    /// <summary>
    /// A record whose date does not parse gives null, which mergeAuditDates ignores.
    /// </summary>
    private static DateTime? getAuditDate(AuditRecord row)
        => row.TryParseAuditDate(out var auditDate) ? auditDate : null;

    private async ValueTask unauthorizeAsync()
    {
        try
        {
            // Logout uses CancellationToken.None so it still runs when the stream's token is
            // already cancelled; its failures are only logged.
            if (!string.IsNullOrWhiteSpace(_client.SessionId))
            {
                await _client.LogoutAsync(CancellationToken.None);
            }
        }
        catch (Exception ex)
        {
            _logger.LogWarning(LOG_ID, ex, "Logout failed");
        }
    }

    private async ValueTask<SupremaStatus> getStatusAsync(CancellationToken token)
    {
        // The version info stored at login decides whether the two lightweight status calls are
        // used or the full device search.
        if (supportsLightweightStatusPoll())
            return await getStatusV2Async(token);

        return await getStatusLegacyAsync(token);
    }

    private bool supportsLightweightStatusPoll()
        => _versionInfo.SupportsLightweightStatusPoll();

    private async ValueTask<SupremaStatus> getStatusV2Async(CancellationToken token)
    {
        try
        {
            // Device and door status are fetched in parallel; a device failure falls back to the
            // full legacy poll, while a door failure keeps the device result with no door status.
            var deviceTask = _client.GetDeviceStatusV2Async(token);
            var doorTask = _client.GetDoorStatusV2Async(token);
            await Task.WhenAll(deviceTask, doorTask);

            var deviceRes = await deviceTask;
            var doorRes = await doorTask;

            if (deviceRes.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
            {
                _logger.LogWarning(LOG_ID, "Device status v2 poll returned code {Code}",
                    deviceRes.Response?.Code);
                return await getStatusLegacyAsync(token);
            }

            if (doorRes.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
            {
                _logger.LogWarning(LOG_ID, "Door status v2 poll returned code {Code}",
                    doorRes.Response?.Code);
                return StatusExtensions.ToSupremaStatus(deviceRes, null);
            }

            return StatusExtensions.ToSupremaStatus(deviceRes, doorRes);
        }
        catch (ApiException ex)
        {
            // Only ApiException triggers the fallback; other exceptions reach the status producer
            // and end the stream.
            _logger.LogWarning(LOG_ID, ex,
                "Lightweight status poll failed; falling back to legacy status poll");
            return await getStatusLegacyAsync(token);
        }
    }

    private async ValueTask<SupremaStatus> getStatusLegacyAsync(CancellationToken token)
    {
        var deviceRows = await searchAllDevicesAsync(token);
        // The rows are wrapped in a search response so ToSupremaStatus gets the same input shape
        // as from a direct search.
        var deviceResponse = new DeviceSearchResponse
        {
            DeviceCollection = new DeviceCollection
            {
                Rows = deviceRows,
                Total = deviceRows.Count
            }
        };

        // If devices are healthy, we don't need to query door status.
        var allHealthy = deviceRows.All(d => d.Status == 0);
        // With no devices at all, All returns true and door status is not fetched either.
        if (allHealthy)
        {
            return StatusExtensions.ToSupremaStatus(deviceResponse, null);
        }

        try
        {
            // A door status failure of type ApiException still returns the device status, with no
            // door part.
            var doorRes = await _client.GetDoorStatusAsync(new DoorStatusRequest
            {
                Monitoring_permission = "false"
            }, token);
            return StatusExtensions.ToSupremaStatus(deviceResponse, doorRes);
        }
        catch (ApiException ex)
        {
            _logger.LogWarning(LOG_ID, ex, "Door status poll failed; returning device-only status");
            return StatusExtensions.ToSupremaStatus(deviceResponse, null);
        }
    }

    private async ValueTask<List<DeviceRow>> searchAllDevicesAsync(CancellationToken token)
    {
        var allDevices = new List<DeviceRow>();
        // The first page gives both rows and the total; further pages are fetched only when the
        // total exceeds one page.
        var firstResponse = await _client.SearchDevicesAsync(
            new DeviceSearchRequest { Limit = ApiConsts.DEVICE_SEARCH_PAGE_SIZE, Offset = 0 }, token);
        var totalDevices = firstResponse.DeviceCollection?.Total ?? 0;
        allDevices.AddRange(firstResponse.DeviceCollection?.Rows ?? new List<DeviceRow>());

        if (totalDevices > ApiConsts.DEVICE_SEARCH_PAGE_SIZE)
        {
            var offsets = new List<(int Offset, int Limit)>();
            // The offset and limit pairs for the remaining pages come from ListRequest and are all
            // collected before any request starts.
            var iterationSource = new ListRequest(ApiConsts.DEVICE_SEARCH_PAGE_SIZE, totalDevices, ApiConsts.DEVICE_SEARCH_PAGE_SIZE);
            while (iterationSource.NextOffset(out var offset, out var limit))
            {
                offsets.Add((offset, limit));
            }
            // The semaphore caps concurrent page requests at DEVICE_SEARCH_MAX_CONCURRENCY;
            // Task.WhenAll returns the responses in task order, so rows keep page order.
            using var semaphore = new SemaphoreSlim(ApiConsts.DEVICE_SEARCH_MAX_CONCURRENCY);
            var tasks = offsets.Select(async o =>
            {
                await semaphore.WaitAsync(token);
                try
                {
                    return await _client.SearchDevicesAsync(
                        new DeviceSearchRequest { Limit = o.Limit, Offset = o.Offset },
                        token);
                }
                finally
                {
                    semaphore.Release();
                }
            });

            var responses = await Task.WhenAll(tasks);
            foreach (var response in responses)
            {
                allDevices.AddRange(response.DeviceCollection?.Rows ?? new List<DeviceRow>());
            }
        }

        return allDevices;
    }

    private async ValueTask<long> getLastLogIndexAsync(CancellationToken token)
    {
        // A query with a limit of one; the first row's index is used as the log's last index, and
        // an empty result or unparsable index gives 0.
        var request = new EventSearchRequest
        {
            Query = new EventSearchQuery
            {
                Limit = "1"
            }
        };

        var response = await _client.SearchEventsAsync(request, token);
        var indexText = response.EventCollection?.Rows?.FirstOrDefault()?.Index;
        return indexText != null && long.TryParse(indexText, out var value) ? value : 0;
    }

    private async IAsyncEnumerable<WSEvent> readLogAsync(
        long from,
        long to,
        [EnumeratorCancellation] CancellationToken token)
    {
        // Negative bounds and from greater than to are rejected; the pollers call with from set
        // one past the cursor and to above the cursor.
        if (from < 0) throw new ArgumentException($"{nameof(from)} < {0}");
        if (to < 0) throw new ArgumentException($"{nameof(to)} < {0}");
        if (from > to) throw new ArgumentException($"{nameof(from)} > {nameof(to)}");

        // Splits the range into chunks of 100 before the final query; "from += 100" moves the
        // lower bound forward as each chunk is read. For example, 1..250 reads 1..100, then
        // 101..200, and then queries 201..250 itself.
        while (to - from > ApiConsts.EVENT_LOG_CHUNK_SIZE)
        {
            // The chunk ends just before the next chunk's lower bound, so no index arrives twice.
            await foreach (var evt in readLogAsync(from, (from += ApiConsts.EVENT_LOG_CHUNK_SIZE) - 1, token))
            {
                yield return evt;
            }
        }

        // The limit is to - from + 1, which is the number of indexes in an inclusive
        // range. For example, 1..101 requests 101 rows.
        var response = await _client.SearchEventsAsync(new EventSearchRequest
        {
            Query = new EventSearchQuery
            {
                Limit = $"{to - from + 1}",
                Conditions =
                [
                    new EventSearchCondition
                    {
                        // The index column condition carries the range's two bounds as its values.
                        Column = "index",
                        Operator = "3",
                        Values = [from.ToString(), to.ToString()]
                    }
                ],
                Orders =
                [
                    new EventSearchOrder
                    {
                        Column = "id",
                        Descending = "false"
                    }
                ]
            }
        }, token);
        // A response with no rows yields nothing; cancellation is checked before each row is
        // converted to a WSEvent.
        var sorted = response.EventCollection?.Rows?.OrderBy(ev => ev.Index)
                     ?? Enumerable.Empty<EventRow>();

        using var enumerator = sorted.GetEnumerator();
        while (enumerator.MoveNext())
        {
            token.ThrowIfCancellationRequested();
            yield return enumerator.Current.ToWSEvent();
        }
    }

    private async IAsyncEnumerable<AuditRecord> searchAuditAsync(
        DateTime since,
        DateTime until,
        string menu,
        [EnumeratorCancellation] CancellationToken token)
    {
        // Pages through audit records by offset, stopping on an empty page or one shorter than the
        // limit. For example, with a limit of 100 and 250 matching records, offsets 0, 100 and 200
        // are read and the third page of 50 ends the loop.
        var offset = 0;
        const int limit = ApiConsts.AUDIT_SEARCH_PAGE_SIZE;
        AuditRecord[] records;

        while (true)
        {
            var response = await _client.SearchAuditAsync(buildAuditSearchBody(since, until, offset, limit, menu), token);
            // A non-success code throws, which ends the audit producer and, through the channel,
            // the whole stream.
            if (response.Response?.Code != ApiConsts.BIOSTAR_CODE_SUCCESS)
            {
                throw new Exception($"Audit search failed: {response.Response?.Message}");
            }

            records = response.AuditCollection?.Rows?.ToArray() ?? Array.Empty<AuditRecord>();
            if (records.Length == 0)
            {
                break;
            }

            // Each page is sorted by DATE before yielding; records whose date does not parse or is
            // not after since are skipped.
            using (var enumerator = records.OrderBy(r => r.DATE).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var row = enumerator.Current;
                    if (!row.TryParseAuditDate(out var auditDate) || auditDate <= since)
                    {
                        continue;
                    }

                    yield return row;
                }
            }

            if (records.Length < limit)
            {
                break;
            }

            offset += limit;
        }
    }

    private async ValueTask<SupremaSystem> ensureSystemStateAsync(CancellationToken token)
    {
        // The last index is read before the repository lookup, so a new state starts at the log's
        // current end.
        var lastIndex = await getLastLogIndexAsync(token);
        var system = await _repository.SystemRepository.Get(x => x.Uid == ConnectionSettings.RootUid, token);
        // A stored state belonging to another sync Guid is removed and replaced, so its index and
        // audit date are not reused.
        if (system is not null && !system.Guid.Equals(ConnectionSettings.SyncGuid))
        {
            // sync isn't allowed between guids
            await _repository.SystemRepository.Remove(system, token);
            system = null;
        }

        if (system is null)
        {
            // A fresh state starts at the current last event index and the current time, so
            // history before the first sync is not emitted.
            system = new SupremaSystem
            {
                Uid = ConnectionSettings.RootUid,
                Guid = ConnectionSettings.SyncGuid,
                LastEventIndex = lastIndex,
                LastUserAuditDate = DateTime.UtcNow
            };
            await _repository.SystemRepository.Update(system, token);
        }

        return system;
    }

    private ValueTask updateSystemStateAsync(SupremaSystem system, CancellationToken token)
    {
        return _repository.SystemRepository.Update(system, token);
    }

    /// <summary>
    /// The command targets exactly one door, with Total set to 1 to match the single row.
    /// </summary>
    private static DoorCommandRequest prepareDoorCommand(long doorId)
    {
        var req = new DoorCommandRequest
        {
            DoorCollection = new DoorCommandCollection
            {
                Total = 1,
                Rows =
                [
                    new DoorIdRow { Id = doorId }
                ]
            }
        };
        return req;
    }

    /// <summary>
    /// Ordinal set of non-blank group ids, used to check the group on each user input.
    /// </summary>
    private async ValueTask<HashSet<string>> loadExistingUserGroupIdsAsync(CancellationToken cancellationToken)
    {
        var groups = await GetUserGroups(cancellationToken);
        return groups
            .Select(group => group.Id)
            .Where(id => !string.IsNullOrWhiteSpace(id))
            .ToHashSet(StringComparer.Ordinal);
    }

    private void ensureExistingUserGroupOnInput(
        BioStarUserInput input,
        IReadOnlySet<string> existingUserGroupIds,
        string userId)
    {
        // When the helper reports that the requested group was missing and replaced, a warning
        // names the requested id and the fallback group 1.
        if (!input.TryApplyExistingUserGroupId(existingUserGroupIds, out var requestedGroupId))
            return;

        _logger.LogWarning(LOG_ID,
            "User group {GroupId} does not exist on BioStar; assigning user {UserId} to group {FallbackGroupId}",
            requestedGroupId, userId, 1);
    }

    /// <summary>
    /// Tolerates a null response or body; the failure message falls back to "Unknown error".
    /// </summary>
    private static SupremaApiResult toApiResult(BioStarApiResponse response)
    {
        if (response?.Response?.Code == ApiConsts.BIOSTAR_CODE_SUCCESS)
            return new SupremaApiResult(true);

        return new SupremaApiResult(false, response?.Response?.Message ?? "Unknown error");
    }

    private static AuditSearchRequest buildAuditSearchBody(DateTime since, DateTime until, int offset, int limit, string menu)
    {
        // Dates are sent in round-trip "o" format, the menu is matched by the given value, and the
        // METHOD condition lists three values; offset and limit are sent as strings.
        return new AuditSearchRequest
        {
            Query = new AuditSearchQuery
            {
                Offset = offset.ToString(),
                Limit = limit.ToString(),
                Total = "false",
                Conditions =
                [
                    new AuditSearchCondition
                    {
                        Column = "DATE", Operator = "3",
                        Values = [since.ToString("o"), until.ToString("o")]
                    },
                    new AuditSearchCondition { Column = "MENU", Operator = "2", Values = [menu] },
                    new AuditSearchCondition
                    {
                        Column = "METHOD", Operator = "2",
                        Values = ["1", "3", "4"]
                    }
                ]
            }
        };
    }
}
