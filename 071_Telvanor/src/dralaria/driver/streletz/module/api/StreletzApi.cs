/*
 * Wraps a classic ASP.NET SignalR client connection to a server with four hubs, turning hub method
 * calls into typed async methods and server broadcasts into a channel of envelopes. Create builds
 * the HubConnection, and the instance creates one proxy per hub and subscribes to broadcast events
 * before any connection is started. Callers then run StartAndAuthenticate or
 * EnsureAuthenticatedAsync, which start the connection or wait for it and then call the
 * authenticate method on every hub in turn. Queries and commands go through invokeHub, which
 * retries transient failures after waiting for the connection to come back and be
 * re-authenticated, and invokeHubOnce, which makes the call and converts the reply with
 * System.Text.Json. Authentication state is shared through _isAuthenticated, the _authReady
 * completion source and _authSemaphore, which the lifecycle handlers also update on reconnect and
 * close.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Threading.Channels;
using Telvanor.StreletzIntegral.Api.Types;
using Telvanor.StreletzIntegral.Api.Types.CommadResults;
using dralaria.driver.streletz.module.consts;
using dralaria.driver.streletz.module.utils;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Instances are built only through Create, since the constructor is private; one instance owns one
/// HubConnection and its broadcast channel until it is disposed.
/// </summary>
public sealed class StreletzApi : IStreletzGateway, IAsyncDisposable, IDisposable
{
    // Hub names
    const string CommonHubName = "CommonHub";
    const string ConfigurationHubName = "ConfiguratorHub";
    const string GeoDataHubName = "GeoDataHub";
    const string AnalogValuesHubName = "AnalogValuesHub";

    // Invocable methods
    const string AuthenticateMethod = "AuthenticateAndGetClientData";
    const string LogOutMethod = "LogOut";
    const string ExecuteCommandsMethod = "ExecuteCommands";
    const string GetXmlConfigurationMethod = "GetXmlConfiguration";
    const string GetConfigurationTypesMethod = "GetConfigurationTypes";
    const string GetSysUserGroupsMethod = "GetSysUserGroups";
    const string GetSysUsersMethod = "GetSysUsers";
    const string GetSegmentUserGroupsMethod = "GetSegmentUserGroups";
    const string GetSegmentUsersMethod = "GetSegmentUsers";
    const string AddUserMethod = "AddUser";
    const string DeleteUserMethod = "DeleteUser";
    const string UpdateUserMethod = "UpdateUser";
    const string MoveUserMethod = "MoveUser";
    const string AddUserGroupMethod = "AddUserGroup";
    const string DeleteUserGroupMethod = "DeleteUserGroup";
    const string UpdateUserGroupMethod = "UpdateUserGroup";
    const string SaveSystemMethod = "SaveSystem";
    const string GetAllGeoDevicesMethod = "GetAllGeoDevices";
    const string GetGeoDevicesMethod = "GetGeoDevices";
    const string GetPartitionsInfosMethod = "GetPartitionsInfos";
    const string GetPartitionGroupsInfosMethod = "GetPartitionGroupsInfos";
    const string GetOutputGroupsInfosMethod = "GetOutputGroupsInfos";
    const string GetFireAutomaticZonesInfosMethod = "GetFireAutomaticZonesInfos";
    const string GetAccessAreasMethod = "GetAccessAreas";
    const string GetGeoDeviceTrackMethod = "GetGeoDeviceTrack";
    const string GetInitialGeodataItemsMethod = "GetInitialGeodataInfoItems";
    const string GetGeoLinksFromSchemaMethod = "GetGeoLinksFromSchema";
    const string GetAllSchemasMethod = "GetAllSchemas";
    const string GetDevicesFromSchemaMethod = "GetDevicesFromSchema";
    const string GetGeoDeviceLastGeodataMethod = "GetGeoDeviceLastGeodata";
    /// <summary>
    /// The same wire name is sent to GeoDataHub, AnalogValuesHub and CommonHub; which server method
    /// runs depends only on the hub proxy used.
    /// </summary>
    const string GeoGetServerTimeMethod = "GetServerTime";
    const string GetInitialAnalogValuesMethod = "GetIntialAnalogValues";
    const string AnalogGetServerTimeMethod = "GetServerTime";
    const string GetInitialSystemConStateMethod = "GetInitialSystemConState";
    const string GetInitialSegmentConStateMethod = "GetInitialSegmentConState";
    const string CommonGetServerTimeMethod = "GetServerTime";

    /// <summary>
    /// Order matters: authentication and logout walk the hubs in this order, one at a time. The
    /// constructor creates a proxy only for the names listed here, so invoking any other hub name
    /// fails with a 'does not exist' error.
    /// </summary>
    readonly string[] AllHubs = [CommonHubName, ConfigurationHubName, GeoDataHubName, AnalogValuesHubName];

    /// <summary>
    /// Set only at the end of DisposeAsync; invokeHubOnce and OnReconnected check it to refuse work
    /// on a disposed instance.
    /// </summary>
    private bool _isDisposed;
    /// <summary>
    /// Volatile because connection event handlers and the auth methods write it while IsReady reads
    /// it from any caller thread. It becomes true only after every hub accepted authentication, and
    /// it is cleared on reconnecting, on close and after any failed attempt.
    /// </summary>
    private volatile bool _isAuthenticated;

    readonly HubConnection _connection;

    /// <summary>
    /// Filled once in the constructor and only read afterwards, so the plain dictionary is never
    /// mutated after construction.
    /// </summary>
    readonly IDictionary<string, IHubProxy> _proxies = new Dictionary<string, IHubProxy>();

    readonly ConnectionInfo _connInfo;

    readonly ILogger _logger;

    /// <summary>
    /// Allows one authentication at a time across StartAndAuthenticate, EnsureAuthenticatedAsync
    /// and the re-authentication in OnReconnected, so two flows never interleave their per-hub
    /// calls.
    /// </summary>
    readonly SemaphoreSlim _authSemaphore = new(1, 1);

    /// <summary>
    /// Completed with true when authentication succeeds, and awaited by
    /// waitForReconnectRecoveryAsync. It is replaced rather than reused on every reset, and the
    /// replaced instance is cancelled so its waiters wake and pick up the new one.
    /// </summary>
    TaskCompletionSource<bool> _authReady = createAuthReadyTcs();

    /// <summary>
    /// Not readonly: EnsureAuthenticatedAsync swaps in a fresh channel when it restarts a closed
    /// connection, because a completed channel cannot accept writes again.
    /// </summary>
    Channel<BroadcastEnvelope> _broadcastChannel = createBroadcastChannel();

    static Channel<BroadcastEnvelope> createBroadcastChannel() => Channel.CreateUnbounded<BroadcastEnvelope>(
        new()
        {
            SingleReader = false, // ожидаем нескольких потребителей
            SingleWriter = true   // продюсер фактически один – OnBroadcast
        });

    /// <summary>
    /// Rejects a null Login (an empty one passes) and a null, empty or whitespace Host, and
    /// substitutes NullLogger for a null logger so later code can log through _logger without null
    /// checks.
    /// </summary>
    public static StreletzApi Create(ConnectionInfo connInfo, ILogger logger)
    {
        ArgumentNullException.ThrowIfNull(connInfo.Login, nameof(connInfo.Login));
        ArgumentException.ThrowIfNullOrWhiteSpace(connInfo.Host, nameof(connInfo.Host));

        var connection = createHubConnection(connInfo);
        return new StreletzApi(connection, connInfo, logger ?? NullLogger.Instance);
    }

    /// <summary>
    /// Any exception thrown while building the connection or reading connInfo is rethrown as
    /// InvalidOperationException with the original as the inner exception.
    /// </summary>
    static HubConnection createHubConnection(ConnectionInfo connInfo)
    {
        try
        {
            var connection = new HubConnection(connInfo.BaseUrl);
            connection.Headers["Origin"] = "SignalRWinFormClient";
            connection.Headers["Accept-Encoding"] = "gzip, deflate";
            connection.Headers["Accept-Language"] = "ru-RU";
            connection.Headers["Access-Control-Allow-Origin"] = "SignalRWinFormClient";
            // The transport connect timeout is 10 seconds; the fixed headers above go with every
            // request of this connection.
            connection.TransportConnectTimeout = TimeSpan.FromSeconds(10);
            connection.Credentials = connInfo.ToCredential();
            return connection;
        }
        catch (Exception ex)
        {
            throw new InvalidOperationException("Failed to initialise HubConnection", ex);
        }
    }

    /// <summary>
    /// Proxies and broadcast handlers are set up here, before the first Start, because the SignalR
    /// client accepts new hub proxies only while disconnected. The lifecycle handlers are attached
    /// at the same time, so they are in place before the first connection starts.
    /// </summary>
    private StreletzApi(HubConnection connection, ConnectionInfo connInfo, ILogger logger)
    {
        _connection = connection;
        _connInfo = connInfo;
        _logger = logger;

        // Инициализация ссылок на коллекцию хабов
        foreach (var hubName in AllHubs)
            _proxies[hubName] = connection.CreateHubProxy(hubName);

        // Вешаем события
        registerEventSubscriptions();
        registerConnectionLifecycleHandlers();
    }

    /// <summary>
    /// Runs under _authSemaphore. It clears the ready state first, so invokes waiting in recovery
    /// do not go on with the old session. It then starts the connection if it is disconnected or
    /// waits if it is connecting; other states go straight to authentication. On any failure,
    /// cancellation included, the ready state is cleared again and the exception is rethrown.
    /// Unlike EnsureAuthenticatedAsync, it keeps the current broadcast channel.
    /// </summary>
    public async Task StartAndAuthenticate(CancellationToken token)
    {
        await _authSemaphore.WaitAsync(token);
        try
        {
            resetAuthReady();
            _isAuthenticated = false;
            _logger.LogDebug(DriverConst.LogId, "Starting SignalR connection to {Url}", _connInfo.BaseUrl);
            if (_connection.State is ConnectionState.Disconnected)
            {
                await _connection.Start().WithCancellation(token);
            }
            else if (_connection.State is ConnectionState.Connecting)
            {
                // Another Start is already in progress, so the state is polled until it reads
                // Connected instead of starting a second time.
                await waitUntilConnectedAsync(token);
            }

            _logger.LogDebug(DriverConst.LogId, "SignalR connection started. ConnectionId={Id}", ConnectionId);

            await authenticateOnAllHubsAsync(token);

            _isAuthenticated = true;
            // The flag is set before the signal completes, so a waiter woken by _authReady already
            // sees IsReady as true.
            signalAuthReady();
        }
        catch
        {
            _isAuthenticated = false;
            resetAuthReady();
            throw;
        }
        finally
        {
            _authSemaphore.Release();
        }
    }

    /// <summary>
    /// Пересоздаёт сессию в SignalR на всех Hub'ах.
    /// </summary>
    public async Task EnsureAuthenticatedAsync(CancellationToken token)
    {
        // Fast path: no lock is taken when the connection is already live and authenticated.
        if (IsReady)
            return;

        await _authSemaphore.WaitAsync(token);
        try
        {
            // Checked again under the lock, because another caller may have finished
            // authenticating while this one waited; in that case the handshake is not repeated.
            if (IsReady)
                return;

            resetAuthReady();
            _isAuthenticated = false;
            // Only a Disconnected connection is restarted; a Connected or Reconnecting one goes
            // straight to authentication on its current ConnectionId.
            if (_connection.State is ConnectionState.Disconnected)
            {
                _logger.LogDebug(DriverConst.LogId, "Restarting SignalR connection before authentication");
                // OnClosed completed the old channel, so the restarted connection gets a new one;
                // readers take it up from BroadcastEvents.
                Interlocked.Exchange(ref _broadcastChannel, createBroadcastChannel()).Writer.TryComplete();
                await _connection.Start().WithCancellation(token);
            }
            else if (_connection.State is ConnectionState.Connecting)
            {
                await waitUntilConnectedAsync(token);
            }

            await authenticateOnAllHubsAsync(token);
            _isAuthenticated = true;
            signalAuthReady();
        }
        catch
        {
            _isAuthenticated = false;
            resetAuthReady();
            throw;
        }
        finally
        {
            _authSemaphore.Release();
        }
    }

    /// <summary>
    /// Sends one credential request to each hub through invokeHubOnce, so nothing here is retried.
    /// A failure, a cancellation or a non-blank NotAuthenticated text from any hub stops the loop
    /// and propagates, and hubs later in AllHubs are not asked during that attempt.
    /// </summary>
    async Task authenticateOnAllHubsAsync(CancellationToken token)
    {
        // Reading ConnectionId throws when the connection has no id yet, so this must run after
        // Start has produced one.
        var request = new Credentials
        {
            UserLogin = _connInfo.Login,
            UserPassword = _connInfo.Password,
            ConnectionId = ConnectionId,
            AllowedToBrodcastEvents = null
        };

        _logger.LogDebug(DriverConst.LogId,
            "Authenticating as user {User} on ConnectionId {ConnectionId}...",
            _connInfo.Login, ConnectionId);

        // Sequentially authenticate on each hub to align with server-side registration.
        foreach (var hubName in AllHubs)
        {
            var info = await invokeHubOnce<AccessInfoModel>(
                hubName,
                AuthenticateMethod,
                token,
                request);

            // The server reports a rejection as text in NotAuthenticated, and that text becomes
            // the exception message.
            if (!string.IsNullOrWhiteSpace(info.NotAuthenticated))
                throw new Exception(info.NotAuthenticated);
        }

        _logger.LogDebug(DriverConst.LogId,
            "Successfully authenticated sequentially on all hubs as {User}", _connInfo.Login);
    }

    /// <summary>
    /// Throws instead of returning null, so every method that passes ConnectionId as an argument
    /// fails before any hub call when the connection has no id.
    /// </summary>
    public string ConnectionId
        => _connection.ConnectionId ?? throw new Exception("No connection");

    public bool IsConnected
        => _connection.State == ConnectionState.Connected;

    /// <summary>
    /// The connection is alive and all hubs accepted AuthenticateAndGetClientData; invokes use the current ConnectionId.
    /// </summary>
    public bool IsReady
        => IsConnected && _isAuthenticated &&
           !string.IsNullOrEmpty(_connection.ConnectionId);

    /// <summary>
    /// Broadcast event channel to be consumed by druver layer
    /// </summary>
    public ChannelReader<BroadcastEnvelope> BroadcastEvents => _broadcastChannel.Reader;

    // ConfiguratorHub
    public ValueTask<string> GetConfigurationXmlAsync(CancellationToken token)
        => invokeHub<string>(ConfigurationHubName, GetXmlConfigurationMethod, token, ConnectionId);

    /// <summary>
    /// Goes through invokeHub, not invokeHubTList, so ConnectionId is the only argument sent, not
    /// one appended after others.
    /// </summary>
    public ValueTask<IReadOnlyList<ExportedKeyInfo>> GetConfigurationTypesAsync(CancellationToken token)
        => invokeHub<IReadOnlyList<ExportedKeyInfo>>(ConfigurationHubName, GetConfigurationTypesMethod, token, ConnectionId);

    /// <summary>
    /// invokeHubTList appends ConnectionId, so this call sends only the connection id, while
    /// GetSysUsersAsync below sends [groupGuid, connectionId].
    /// </summary>
    public ValueTask<IReadOnlyList<UserGroupInfo>> GetSysUserGroupsAsync(CancellationToken token)
        => invokeHubTList<UserGroupInfo>(ConfigurationHubName, GetSysUserGroupsMethod, token);

    public ValueTask<IReadOnlyList<UserInfo>> GetSysUsersAsync(Guid groupGuid, CancellationToken token)
        => invokeHubTList<UserInfo>(ConfigurationHubName, GetSysUsersMethod, token, groupGuid);

    public ValueTask<IReadOnlyList<UserGroupInfo>> GetSegmentUserGroupsAsync(Guid segmentGuid, CancellationToken token)
        => invokeHubTList<UserGroupInfo>(ConfigurationHubName, GetSegmentUserGroupsMethod, token, segmentGuid);

    public ValueTask<IReadOnlyList<UserInfo>> GetSegmentUsersAsync(Guid groupGuid, CancellationToken token)
        => invokeHubTList<UserInfo>(ConfigurationHubName, GetSegmentUsersMethod, token, groupGuid);

    /// <summary>
    /// Configuration commands put ConnectionId first, then the command token and the payload; for
    /// example, AddUser sends [connectionId, commandToken, userGroupGuid, userInfo].
    /// </summary>
    public ValueTask<ApiBaseCommandResult> AddUserAsync(Guid commandToken, Guid userGroupGuid, UserInfo userInfo, CancellationToken token)
        => invokeHub<ApiBaseCommandResult>(ConfigurationHubName, AddUserMethod, token, ConnectionId, commandToken, userGroupGuid, userInfo);

    public ValueTask<ApiBaseCommandResult> DeleteUserAsync(Guid commandToken, Guid userGuid, CancellationToken token)
        => invokeHub<ApiBaseCommandResult>(ConfigurationHubName, DeleteUserMethod, token, ConnectionId, commandToken, userGuid);

    public ValueTask<ApiBaseCommandResult> UpdateUserAsync(Guid commandToken, Guid userGuid, UserInfo userInfo, CancellationToken token)
        => invokeHub<ApiBaseCommandResult>(ConfigurationHubName, UpdateUserMethod, token, ConnectionId, commandToken, userGuid, userInfo);

    public ValueTask<ApiBaseCommandResult> MoveUserAsync(Guid commandToken, Guid userGuid, Guid newUserGroupGuid, CancellationToken token)
        => invokeHub<ApiBaseCommandResult>(ConfigurationHubName, MoveUserMethod, token, ConnectionId, commandToken, userGuid, newUserGroupGuid);

    public ValueTask<ApiBaseCommandResult> AddUserGroupAsync(Guid commandToken, Guid segmentGuid, UserGroupInfo userGroupInfo, CancellationToken token)
        => invokeHub<ApiBaseCommandResult>(ConfigurationHubName, AddUserGroupMethod, token, ConnectionId, commandToken, segmentGuid, userGroupInfo);

    public ValueTask<ApiBaseCommandResult> DeleteUserGroupAsync(Guid commandToken, Guid userGroupGuid, CancellationToken token)
        => invokeHub<ApiBaseCommandResult>(ConfigurationHubName, DeleteUserGroupMethod, token, ConnectionId, commandToken, userGroupGuid);

    public ValueTask<ApiBaseCommandResult> UpdateUserGroupAsync(Guid commandToken, Guid userGroupGuid, UserGroupInfo userGroupInfo, CancellationToken token)
        => invokeHub<ApiBaseCommandResult>(ConfigurationHubName, UpdateUserGroupMethod, token, ConnectionId, commandToken, userGroupGuid, userGroupInfo);

    /// <summary>
    /// A null reply becomes the JSON literal null, which System.Text.Json cannot convert to a bool,
    /// so the call throws instead of returning false.
    /// </summary>
    public ValueTask<bool> SaveSystemAsync(Guid commandToken, CancellationToken token)
        => invokeHub<bool>(ConfigurationHubName, SaveSystemMethod, token, ConnectionId, commandToken);

    // CommonHub commands
    public ValueTask ExecuteCommandAsync(CancellationToken token, params ExCommandContainer[] commands)
        => invokeHub(CommonHubName, ExecuteCommandsMethod, token, ConnectionId, commands);

    // GeoDataHub queries
    public ValueTask<IReadOnlyList<DeviceInfo>> GetAllGeoDevicesAsync(CancellationToken token)
        => invokeHubTList<DeviceInfo>(GeoDataHubName, GetAllGeoDevicesMethod, token);

    /// <summary>
    /// ConnectionId travels both inside the request object and, through invokeHubTList, as a
    /// trailing argument, so the server receives [request, connectionId].
    /// </summary>
    public ValueTask<IReadOnlyList<DeviceInfo>> GetGeoDevicesAsync(bool gnssOn, CancellationToken token)
    {
        var request = new GnssOnInfo
        {
            ConnectionId = ConnectionId,
            GnssOn = gnssOn
        };

        return invokeHubTList<DeviceInfo>(GeoDataHubName, GetGeoDevicesMethod, token, request);
    }

    public ValueTask<IReadOnlyList<LogicalObjectInfo>> GetPartitionsInfosAsync(CancellationToken token)
        => invokeHubTList<LogicalObjectInfo>(GeoDataHubName, GetPartitionsInfosMethod, token);

    public ValueTask<IReadOnlyList<LogicalObjectInfo>> GetPartitionGroupsInfosAsync(CancellationToken token)
        => invokeHubTList<LogicalObjectInfo>(GeoDataHubName, GetPartitionGroupsInfosMethod, token);

    public ValueTask<IReadOnlyList<LogicalObjectInfo>> GetOutputGroupsInfosAsync(CancellationToken token)
        => invokeHubTList<LogicalObjectInfo>(GeoDataHubName, GetOutputGroupsInfosMethod, token);

    public ValueTask<IReadOnlyList<LogicalObjectInfo>> GetFireAutomaticZonesInfosAsync(CancellationToken token)
        => invokeHubTList<LogicalObjectInfo>(GeoDataHubName, GetFireAutomaticZonesInfosMethod, token);

    public ValueTask<IReadOnlyList<AccessAreaInfo>> GetAccessAreasAsync(CancellationToken token)
       => invokeHubTList<AccessAreaInfo>(GeoDataHubName, GetAccessAreasMethod, token);

    public ValueTask<IReadOnlyList<Geodata>> GetInitialGeodataInfoItemsAsync(CancellationToken token)
      => invokeHubTList<Geodata>(GeoDataHubName, GetInitialGeodataItemsMethod, token);

    public ValueTask<IReadOnlyList<Geodata>> GetGeoDeviceTrackAsync(GeoDeviceTrackInfo trackInfo, CancellationToken token)
      => invokeHubTList<Geodata>(GeoDataHubName, GetGeoDeviceTrackMethod, token, trackInfo);

    /// <summary>
    /// Goes through invokeHub, so only the request object is sent, and the connection id travels
    /// inside it.
    /// </summary>
    public ValueTask<Geodata> GetGeoDeviceLastGeodataAsync(Guid objectGuid, CancellationToken token)
    {
        var request = new GeoDeviceLastGeodataInfo
        {
            ConnectionId = ConnectionId,
            ObjectGuid = objectGuid
        };

        return invokeHub<Geodata>(GeoDataHubName, GetGeoDeviceLastGeodataMethod, token, request);
    }


    public ValueTask<IReadOnlyList<LightSchemaDtoInfo>> GetAllSchemasAsync(CancellationToken token)
      => invokeHubTList<LightSchemaDtoInfo>(GeoDataHubName, GetAllSchemasMethod, token);

    public ValueTask<ViewerSchemaGeoLinksInfo> GetGeoLinksFromSchemaAsync(DevicesFromSchemaRequest request, CancellationToken token)
       => invokeHub<ViewerSchemaGeoLinksInfo>(GeoDataHubName, GetGeoLinksFromSchemaMethod, token, request);

    /// <summary>
    /// Returns a list but goes through invokeHub, so unlike the invokeHubTList queries no
    /// ConnectionId is appended after the request.
    /// </summary>
    public ValueTask<IReadOnlyList<SchemaDeviceInfo>> GetDevicesFromSchemaAsync(DevicesFromSchemaRequest request, CancellationToken token)
        => invokeHub<IReadOnlyList<SchemaDeviceInfo>>(GeoDataHubName, GetDevicesFromSchemaMethod, token, request);

    public ValueTask<string> GetGeoServerTimeAsync(CancellationToken token)
        => invokeHub<string>(GeoDataHubName, GeoGetServerTimeMethod, token, ConnectionId);

    // AnalogValuesHub

    public ValueTask<IReadOnlyList<AnalogValuesObject>> GetInitialAnalogValuesAsync(CancellationToken token)
      => invokeHubTList<AnalogValuesObject>(AnalogValuesHubName, GetInitialAnalogValuesMethod, token);


    public ValueTask<string> GetAnalogServerTimeAsync(CancellationToken token)
        => invokeHub<string>(AnalogValuesHubName, AnalogGetServerTimeMethod, token, ConnectionId);

    // CommonHub

    public ValueTask<SystemConnectionStateInfo> GetInitialSystemConnectionStateAsync(CancellationToken token)
      => invokeHub<SystemConnectionStateInfo>(CommonHubName, GetInitialSystemConStateMethod, token, ConnectionId);

    /// <summary>
    /// Sends only the connection id, which invokeHubTList appends to an empty argument list.
    /// </summary>
    public ValueTask<IReadOnlyList<SegmentConnectionStateInfo>> GetInitialSegmentConnectionStateAsync(CancellationToken token)
      => invokeHubTList<SegmentConnectionStateInfo>(CommonHubName, GetInitialSegmentConStateMethod, token);

    public ValueTask<string> GetCommonServerTimeAsync(CancellationToken token)
        => invokeHub<string>(CommonHubName, CommonGetServerTimeMethod, token, ConnectionId);


    /// <summary>
    /// Common hub client method invoke wrapper, retries on transient connectivity issues.
    /// </summary>
    async ValueTask invokeHub(string hubName, string method, CancellationToken token, params object[] args)
    {
        // With N = HUB_INVOKE_RETRY_COUNT, attempts 1 to N-1 catch transient errors, wait for
        // recovery and loop again. On attempt N the filter fails, so that error propagates to the
        // caller, as does a non-transient error on any attempt.
        const int maxAttempts = DriverConst.HUB_INVOKE_RETRY_COUNT;
        for (var attempt = 1; attempt <= maxAttempts; attempt++)
        {
            try
            {
                await invokeHubOnce(hubName, method, token, args);
                break;
            }
            catch (Exception ex) when (StreletzConnectionErrors.IsTransient(ex) && attempt < maxAttempts)
            {
                _logger.LogWarning(DriverConst.LogId, ex,
                    "Transient hub invoke failure {HubName}->{Method} (attempt {Attempt}/{MaxAttempts})",
                    hubName, method, attempt, maxAttempts);
                // The next attempt reuses the same args array, so any ConnectionId in it is the
                // value the caller read before the first attempt.
                await waitForReconnectRecoveryAsync(method, token);
            }
        }
    }

    /// <summary>
    /// Common hub client method invoke wrapper, retries on transient connectivity issues.
    /// </summary>
    async ValueTask<T> invokeHub<T>(
        string hubName,
        string method,
        CancellationToken token,
        params object[] args)
    {
        // Same retry scheme as the void overload; with a retry count of 3, for example, attempts 1
        // and 2 can recover from transient errors and attempt 3 either returns or throws.
        const int maxAttempts = DriverConst.HUB_INVOKE_RETRY_COUNT;
        for (var attempt = 1; attempt <= maxAttempts; attempt++)
        {
            try
            {
                return await invokeHubOnce<T>(hubName, method, token, args);
            }
            catch (Exception ex) when (StreletzConnectionErrors.IsTransient(ex) && attempt < maxAttempts)
            {
                _logger.LogWarning(DriverConst.LogId, ex,
                    "Transient hub invoke failure {HubName}->{Method} (attempt {Attempt}/{MaxAttempts})",
                    hubName, method, attempt, maxAttempts);
                await waitForReconnectRecoveryAsync(method, token);
            }
        }

        // Reached only when the loop makes no attempt at all, that is when the retry count is
        // below 1; otherwise the last attempt returns or throws.
        throw new InvalidOperationException($"Hub invoke failed after {maxAttempts} attempts: {hubName}->{method}");
    }

    /// <summary>
    /// Makes a single call with no retry. ConnectionId is read before the try, so a missing id
    /// throws without the failure log; every other failure, including the disposed and unknown-hub
    /// checks and cancellation, is logged with the captured id and rethrown.
    /// </summary>
    async ValueTask invokeHubOnce(string hubName, string method, CancellationToken token, params object[] args)
    {
        var connectionId = ConnectionId;
        try
        {
            if (_isDisposed)
                throw new ObjectDisposedException(nameof(StreletzApi));

            if (!_proxies.TryGetValue(hubName, out var proxy))
                throw new ArgumentException($"Hub with name {hubName} does not exist", nameof(hubName));

            await proxy.Invoke(method, args).WithCancellation(token);

            _logger.LogDebug(DriverConst.LogId,
               $"[{connectionId}] Invoke success. {hubName} -> {method}");
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConst.LogId, ex, $"[{connectionId}] Invoke failed. {hubName} -> {method}");
            throw;
        }
    }

    /// <summary>
    /// Generic form of the single call; unlike the void overload, it reports an unknown hub with a
    /// plain Exception rather than ArgumentException.
    /// </summary>
    async ValueTask<T> invokeHubOnce<T>(string hubName, string method, CancellationToken token, params object[] args)
    {
        var connectionId = ConnectionId;
        try
        {
            if (_isDisposed)
                throw new ObjectDisposedException(nameof(StreletzApi));

            if (!_proxies.TryGetValue(hubName, out var proxy))
                throw new Exception($"Hub with name {hubName} does not exist");

            // The result is read with System.Text.Json, as the broadcasts are, so the types'
            // JsonPropertyName names apply.
            var reply = await proxy.Invoke<Newtonsoft.Json.Linq.JToken?>(method, args).WithCancellation(token);
            // The reply is taken as a raw JToken and written out as compact JSON before
            // System.Text.Json parses it. A missing reply becomes the literal null, so
            // reference-type results come back as null despite the null-forgiving operator.
            var result = System.Text.Json.JsonSerializer.Deserialize<T>(reply?.ToString(Newtonsoft.Json.Formatting.None) ?? "null")!;

            _logger.LogDebug(DriverConst.LogId,
               $"[{connectionId}] Invoke success. {hubName} -> {method}");

            return result;
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConst.LogId, ex, $"[{connectionId}] Invoke failed. {hubName} -> {method}");
            throw;
        }
    }

    /// <summary>
    /// Called between retries. It sleeps HUB_INVOKE_RETRY_DELAY_MS first. Then, for any method
    /// other than authentication, it waits until the connection is Connected and _authReady
    /// completes, and gives up silently at the deadline so that the caller's next attempt runs
    /// anyway. Only cancellation of the caller's token escapes as an exception.
    /// </summary>
    async Task waitForReconnectRecoveryAsync(string method, CancellationToken token)
    {
        // Give SignalR a short window to finish reconnect and re-authentication.
        await Task.Delay(DriverConst.HUB_INVOKE_RETRY_DELAY_MS, token);
        // Only a successful authentication completes the ready signal, so a failed authenticate
        // call must not wait for that signal.
        if (method == AuthenticateMethod)
            return;

        var deadline = DateTimeOffset.UtcNow.AddMilliseconds(DriverConst.RECONNECT_AUTH_TIMEOUT_MS);
        while (DateTimeOffset.UtcNow < deadline)
        {
            token.ThrowIfCancellationRequested();

            if (_connection.State == ConnectionState.Connected)
            {
                try
                {
                    // _authReady is read again on each pass, so after a reset the loop waits on
                    // the new source. A single wait can last the full timeout, so the whole method
                    // can take up to about twice RECONNECT_AUTH_TIMEOUT_MS.
                    await _authReady.Task.WaitAsync(TimeSpan.FromMilliseconds(DriverConst.RECONNECT_AUTH_TIMEOUT_MS), token);
                    break;
                }
                catch (TimeoutException)
                {
                    // fallback next loop
                    // if not ready - will retry
                }
                catch (OperationCanceledException) when (!token.IsCancellationRequested)
                {
                    // ready state was reset while waiting - wait on the fresh source next loop
                }
            }

            // Reached while the connection is not Connected, and after a wait that timed out or
            // was cancelled by a reset; the deadline is checked again after this pause.
            await Task.Delay(DriverConst.RECONNECT_STABLE_POLL_MS, token);
        }
    }

    /// <summary>
    /// Polls every 200 ms for up to 60 seconds, about 300 checks, and returns once the state reads
    /// Connected. It throws TimeoutException at the deadline and OperationCanceledException on
    /// cancellation.
    /// </summary>
    async Task waitUntilConnectedAsync(CancellationToken token)
    {
        var deadline = DateTimeOffset.UtcNow.AddMilliseconds(60000);
        while (_connection.State != ConnectionState.Connected)
        {
            token.ThrowIfCancellationRequested();
            if (DateTimeOffset.UtcNow >= deadline)
                throw new TimeoutException("SignalR connection did not become ready in time");

            await Task.Delay(200, token);
        }
    }

    /// <summary>
    /// RunContinuationsAsynchronously keeps awaiters' continuations off the thread that completes
    /// or cancels the source, which may be holding _authSemaphore or running a connection event
    /// handler.
    /// </summary>
    static TaskCompletionSource<bool> createAuthReadyTcs() =>
        new(TaskCreationOptions.RunContinuationsAsynchronously);

    /// <summary>
    /// Swaps in a new source atomically, then cancels the old one. Waiters on the old task get
    /// OperationCanceledException, which waitForReconnectRecoveryAsync treats as a reset, not as
    /// the caller's own cancellation. An old source that had already completed stays completed,
    /// because TrySetCanceled then does nothing.
    /// </summary>
    void resetAuthReady()
    {
        var previous = Interlocked.Exchange(ref _authReady, createAuthReadyTcs());
        previous.TrySetCanceled();
    }

    /// <summary>
    /// TrySetResult does nothing if the current source is already completed or cancelled, so
    /// signalling twice is harmless.
    /// </summary>
    void signalAuthReady() => _authReady.TrySetResult(true);

    /// <summary>
    /// Appends the current ConnectionId after the given arguments, so [segmentGuid] becomes
    /// [segmentGuid, connectionId]; the id is read once, and retries reuse it.
    /// </summary>
    ValueTask<IReadOnlyList<T>> invokeHubTList<T>(string hubName, string method, CancellationToken token, params object[] args)
      => invokeHub<IReadOnlyList<T>>(hubName, method, token, [.. args, ConnectionId]);

    /// <summary> Регистрация обработчиков событий с хабов. </summary>
    private void registerEventSubscriptions()
    {
        // GeoDataHub
        if (_proxies.TryGetValue(GeoDataHubName, out var geoProxy))
        {
            // The foreach variable is fresh on each iteration, so each lambda forwards its own
            // event name. Payloads stay untyped objects, so consumers of BroadcastEvents must
            // convert them themselves.
            foreach (var ev in eventNames(new[]
            {
                BroadcastEventEnum.broadcastGeoData,
                BroadcastEventEnum.broadcastEventInfoItems,
                BroadcastEventEnum.broadcastObjectStateItems,
                BroadcastEventEnum.broadcastNodesChanged,
                BroadcastEventEnum.broadcastGeoDataInitial
            }))
            {
                geoProxy.On<object>(ev, data => broadcast(GeoDataHubName, ev, data));
            }
        }

        // AnalogValuesHub
        if (_proxies.TryGetValue(AnalogValuesHubName, out var analogProxy))
        {
            foreach (var ev in eventNames(new[]
            {
                BroadcastEventEnum.broadcastAnalogValuesInfos,
                BroadcastEventEnum.broadcastAnalogValuesStates
            }))
            {
                analogProxy.On<object>(ev, data => broadcast(AnalogValuesHubName, ev, data));
            }
        }

        // CommonHub
        if (_proxies.TryGetValue(CommonHubName, out var commonProxy))
        {
            foreach (var ev in eventNames(new[]
            {
                BroadcastEventEnum.broadcastSystemConnectionState,
                BroadcastEventEnum.broadcastSegmentConnectionState,
                BroadcastEventEnum.broadcastReloadFullProject,
            }))
            {
                commonProxy.On<object>(ev, data => broadcast(CommonHubName, ev, data));
            }
        }
    }

    /// <summary>
    /// ToString yields the member name, such as broadcastGeoData, and handlers are bound by that
    /// exact text as the hub event name.
    /// </summary>
    private static IEnumerable<string> eventNames(BroadcastEventEnum[] items) => items.Select(s => s.ToString());

    /// <summary>
    /// Attached once in the constructor and detached in disposeConnectionResources; together these
    /// handlers keep the auth state in step with the connection.
    /// </summary>
    void registerConnectionLifecycleHandlers()
    {
        _connection.Reconnecting += OnReconnecting;
        _connection.Reconnected += OnReconnected;
        _connection.Closed += OnClosed;
        _connection.Error += OnError;
    }

    void unregisterConnectionLifecycleHandlers()
    {
        _connection.Reconnecting -= OnReconnecting;
        _connection.Reconnected -= OnReconnected;
        _connection.Closed -= OnClosed;
        _connection.Error -= OnError;
    }

    /// <summary>
    /// Clears the ready state at once, so IsReady turns false and retry waits block on the new
    /// _authReady until OnReconnected re-authenticates.
    /// </summary>
    void OnReconnecting()
    {
        _logger.LogWarning(DriverConst.LogId, "SignalR connection reconnecting...");
        _isAuthenticated = false;
        resetAuthReady();
    }

    /// <summary>
    /// An async void handler, so every failure must be caught here; an exception that escaped could
    /// not be observed by any caller. It takes _authSemaphore with a timeout and, if another
    /// authentication holds the lock that long, gives up and leaves the state not ready, for
    /// EnsureAuthenticatedAsync to restore later.
    /// </summary>
    async void OnReconnected()
    {
        if (_isDisposed)
            return;

        try
        {
            _logger.LogInformation(DriverConst.LogId, "SignalR connection reconnected. New ConnectionId={Id}", ConnectionId);

            if (!await _authSemaphore.WaitAsync(DriverConst.RECONNECT_AUTH_TIMEOUT_MS))
            {
                _logger.LogWarning(DriverConst.LogId, "Skipped re-authentication after reconnect: auth lock timeout");
                return;
            }

            try
            {
                // The same timeout also bounds the whole re-authentication across all hubs.
                using var cts = new CancellationTokenSource(DriverConst.RECONNECT_AUTH_TIMEOUT_MS);
                await authenticateOnAllHubsAsync(cts.Token);

                _isAuthenticated = true;
                signalAuthReady();
                _logger.LogInformation(DriverConst.LogId, "Re-authenticated on all hubs after reconnect. ConnectionId={Id}", ConnectionId);
            }
            finally
            {
                _authSemaphore.Release();
            }
        }
        catch (Exception ex)
        {
            // The reset wakes recovery waiters, which then wait on a fresh source until their own
            // deadline passes.
            _isAuthenticated = false;
            resetAuthReady();
            _logger.LogError(DriverConst.LogId, ex, "Authentication failed after reconnection");
        }
    }

    void OnClosed()
    {
        _logger.LogWarning(DriverConst.LogId, "SignalR connection was closed.");
        _isAuthenticated = false;
        resetAuthReady();
        // Completing the writer lets readers finish once they have drained the queue. Any later
        // broadcast fails TryWrite and is only logged, until EnsureAuthenticatedAsync restarts the
        // connection with a new channel.
        _broadcastChannel.Writer.TryComplete();
    }

    /// <summary>
    /// Only logs; auth state changes are left to the Reconnecting and Closed handlers.
    /// </summary>
    void OnError(Exception error)
    {
        _logger.LogError(DriverConst.LogId, error, "SignalR connection error.");
    }

    /// <summary>
    /// Logout runs while the instance is still usable, because invokeHubOnce refuses calls once
    /// _isDisposed is set. The semaphore disposal and the flag sit in finally, so even a failed
    /// stop marks the instance disposed; any later call returns at once.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (_isDisposed)
            return;

        try
        {
            await logoutFromHubsAsync();
            disposeConnectionResources();
        }
        finally
        {
            _authSemaphore.Dispose();
            _isDisposed = true;
        }
    }

    /// <summary>
    /// Blocks the calling thread on the async disposal, including the logout of each hub, which is
    /// cancelled after three seconds.
    /// </summary>
    public void Dispose()
    {
        DisposeAsync().AsTask().GetAwaiter().GetResult();
    }

    /// <summary>
    /// Skipped unless the connection is Connected. Each hub gets its own 3-second token, and a
    /// failure on one hub is logged without stopping logout from the others.
    /// </summary>
    async Task logoutFromHubsAsync()
    {
        if(_connection.State != ConnectionState.Connected)
        {
            _logger.LogDebug(DriverConst.LogId, "Skipping logout - no connection");
            return;
        }

        foreach (var hubName in AllHubs)
        {
            try
            {
                using var cts = new CancellationTokenSource();
                cts.CancelAfter(TimeSpan.FromSeconds(3));
                // invokeHub may retry transient failures inside that same 3-second window.
                await invokeHub(hubName, LogOutMethod, cts.Token, ConnectionId);
            }
            catch (Exception ex)
            {
                _logger.LogError(DriverConst.LogId, ex, "Logout from " + hubName + " failed");
            }
        }
    }

    /// <summary>
    /// Handlers are detached before Stop, so events raised while stopping no longer reach this
    /// instance's handlers. Stop failures are logged, and disposal and channel completion run
    /// either way.
    /// </summary>
    void disposeConnectionResources()
    {
        try
        {
            unregisterConnectionLifecycleHandlers();
            _connection.Stop();
            _logger.LogDebug(DriverConst.LogId, "SignalR connection stopped");
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConst.LogId, ex, "Failed to stop SignalR connection");
        }
        finally
        {
            _connection.Dispose();

            // Save to complete as connection is terminated
            _broadcastChannel.Writer.TryComplete();
        }
    }

    /// <summary> Внутренний обработчик событий - помещает в channel, доступный driver'у. </summary>
    private void broadcast(string hubName, string eventName, object payload)
    {
        var env = new BroadcastEnvelope(hubName, eventName, payload);

        // An unbounded channel refuses a write only after its writer has been completed, by
        // OnClosed or by disposal, so false here means the event arrived after the channel was
        // closed.
        if (!_broadcastChannel.Writer.TryWrite(env))
        {
            _logger.LogWarning(DriverConst.LogId, "Failed to write broadcast event {EventName} from hub {HubName} to channel.", eventName, hubName);
        }
    }
}
