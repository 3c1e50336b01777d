/*
 * Implements the version 2 device API as a cache of per-port clients keyed by client type. Connect
 * stores the address, password and device type, then obtains the config client and sets the device
 * clock to UTC; obtaining the config client connects and logs in on first use. The command, state,
 * person and IGrubberApi accessors all hand out that same cached config client cast to the wanted
 * interface, so Connect or GetConfigApi must run first. The verify client is cached under its own
 * key, a new event client is made on each call, and Dispose disposes the cached clients.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Runtime.CompilerServices;

using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.impl.api_v2;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.services.perco;

public class ApiV2 : IPercoApi<ApiFactoryV2>
{
    #region api endpoints

    internal const int ZONE_CNFG = 18901;
    internal const int JOURNAL = 18906;
    internal const int INDICATING = 18904;
    internal const int DEBUG = 18908;
    internal const int VERIFY = 18905;
    internal const int CONFIG = 18902;
    internal const int REG_JOURNAL = 18903;
    #endregion

    private readonly ApiFactoryV2 _apiFactory;

    #region api endpoint cache pool

    /// <summary>
    /// Shown code only uses two keys: typeof(ConfigApi), whose one client serves several
    /// interfaces, and typeof(VerifyApi).
    /// </summary>
    private readonly ConcurrentDictionary<Type, BaseService> _apiEndpoints = new();

    #endregion

    #region props 

    internal ILoggerFactory LoggerFactory { get; init; }

    /// <summary>
    /// Random 16-bit session number, fixed for this instance and passed to each client it creates;
    /// the mask keeps only the low 16 bits, e.g. 0x12345 becomes 0x2345.
    /// </summary>
    private readonly ushort _sessionId = (ushort)(new Random().Next() & 0xffff);

    private string _address = "";

    /// <summary>
    /// Parsed from the stored string on each read, so it reflects whatever Connect last stored.
    /// </summary>
    public IPAddress Address => IPAddress.Parse(_address);

    private string _pass = "";

    public string TypeDevice { get; private set; } = "";

    public PercoVersion Version => PercoVersion.V2;

    public SupportedAPI Supported => SupportedAPI.All;

    #endregion

    public ApiV2(ILoggerFactory loggerFactory, ApiFactoryV2 apiFactory)
    {
        _apiFactory = apiFactory;
        LoggerFactory = loggerFactory;
    }

    #region IPercoApi impl

    /// <summary>
    /// Yields true once the config client is connected, logged in and its clock is set, then keeps
    /// the sequence open until the token is cancelled; a failed time set throws instead of
    /// yielding.
    /// </summary>
    public async IAsyncEnumerable<bool> Connect(ConnectionSettings settings, [EnumeratorCancellation] CancellationToken token)
    {
        (_address, _pass, TypeDevice) = settings;
        var result = await (await GetConfigApi(token)).SetTime(DateTime.UtcNow, token);
        if (result.IsOK)
        {
            yield return true;
        }
        else
        {
            throw new();
        }
        await Task.Delay(-1, token);
        yield return false;
    }

    public async ValueTask<ICommandApi> GetCommandApi(CancellationToken token)
    {
        // Succeeds only when a config client is cached, reports alive and implements the
        // interface; otherwise the caller gets a server error naming port 18902.
        if (_apiEndpoints.TryGetValue(typeof(ConfigApi), out var basic) && await basic.IsAlive(token) && basic is ICommandApi api)
            return api;
        throw new CoreException("Perco v2: Service 18902 is not initialized", CoreError.ServerError, null);
    }

    public async ValueTask<IStateApi> GetStateApi(CancellationToken token)
    {
        if (_apiEndpoints.TryGetValue(typeof(ConfigApi), out var basic) && await basic.IsAlive(token) && basic is IStateApi api)
            return api;
        throw new CoreException("Perco v2: Service 18902 is not initialized", CoreError.ServerError, null);
    }

    public async ValueTask<IPersonApi> GetPersonApi(CancellationToken token = default)
    {
        if (_apiEndpoints.TryGetValue(typeof(ConfigApi), out var basic) && await basic.IsAlive(token) && basic is IPersonApi api)
            return api;
        throw new CoreException("Perco v2: Service 18902 is not initialized", CoreError.ServerError, null);
    }

    public async ValueTask<IGrubberApi> GetGrubberApi(CancellationToken token = default)
    {
        if (_apiEndpoints.TryGetValue(typeof(ConfigApi), out var basic) && await basic.IsAlive(token) && basic is IGrubberApi api)
            return api;
        throw new CoreException("Perco v2: Service 18902 is not initialized", CoreError.ServerError, null);
    }

    public async ValueTask<IEventApi> GetEventApi(CancellationToken token)
    {
        // Not cached, so each call yields a separate event client sharing this instance's session
        // number.
        var eventApi = await _apiFactory.CreateEventApi(Address, _sessionId);
        return eventApi;
    }

    public async ValueTask<IConfigApi> GetConfigApi(CancellationToken token)
    {
        // A cached client that reports not alive throws rather than being replaced; a new client
        // is created only when no entry exists and is then stored under the ConfigApi key.
        if (_apiEndpoints.TryGetValue(typeof(ConfigApi), out var basic) && basic is IConfigApi api)
            return await basic.IsAlive(token) ? api : throw new();
        var configApi = await _apiFactory.CreateConfigApi(Address, _sessionId, _pass, token);
        _apiEndpoints[typeof(ConfigApi)] = configApi;
        return configApi;
    }

    public async ValueTask<IVerifyApi> GetVerifyApi(CancellationToken token)
    {
        // Same lookup-or-create pattern as GetConfigApi under the VerifyApi key, but the factory
        // needs no password.
        if (_apiEndpoints.TryGetValue(typeof(VerifyApi), out var basic) && basic is IVerifyApi api)
            return await basic.IsAlive(token) ? api : throw new();
        var verifyApi = await _apiFactory.CreateVerifyApi(Address, _sessionId, token);
        _apiEndpoints[typeof(VerifyApi)] = verifyApi;
        return verifyApi;
    }

    #endregion


    public void Dispose()
    {
        // Disposes each cached client; event clients are never stored in the cache, so they are
        // not reached here.
        foreach (var (_, service) in _apiEndpoints)
        {
            service.Dispose();
        }
    }
}
