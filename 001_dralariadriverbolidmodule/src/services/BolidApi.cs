/*
 * Connects a driver to an Orion Pro service through one shared OrionProClient, then hands out API
 * objects for persons, events, access levels, time zones, commands, keys and configuration.
 * Connect must run first: it stores the connection settings, waits for the service to answer,
 * keeps the token renewed, and loads or creates the device record that GetEventApi needs. Each Get
 * method builds a new API object around the same client and repository.
 */
using dralaria.driver.bolid.module.api;
using dralaria.driver.bolid.module.api.impl;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Net;
using System.Runtime.CompilerServices;

namespace dralaria.driver.bolid.module.services;

public class BolidApi : IBolidApi
{
    private readonly IUidGenerator<IUnit> _uidGenerator;
    private readonly IFactory _factory;
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;
    private readonly IBolidRepository _repository;
    private readonly IOptions<BolidOptions> _options;

    /// <summary>
    /// Built in the constructor with a fixed local endpoint; every API object returned by this
    /// class shares this one instance.
    /// </summary>
    private readonly OrionProClient _orionApi;

    /// <summary>
    /// Stays null until Connect reaches its device step, so reading Device before then throws a
    /// CoreException.
    /// </summary>
    private BolidDevice? _device;
    internal BolidDevice Device
    {
        get => _device ?? throw new CoreException("Device isn't created", CoreError.NullReference);
        private set => _device = value;
    }
    public IBolidRepository Repository => _repository;

    public BolidApi(IUidGenerator<IUnit> uidGenerator, IFactory factory, ILoggerFactory lFactory, IBolidRepository repository, IStringLocalizer<BolidDriver> localizer, IOptions<BolidOptions> options)
    {
        _uidGenerator = uidGenerator;
        _factory = factory;
        _localizer = localizer;
        _options = options;
        _repository = repository;

        _logger = lFactory.CreateLogger<BolidApi>();
        _orionApi = new OrionProClient(options.Value, new IPEndPoint(IPAddress.Parse("127.0.0.1"), 8090), _logger);
    }

    /// <summary>
    /// Yields false once and stops if the event count cannot be read; otherwise yields one
    /// service-health result about every three seconds until the token is cancelled.
    /// </summary>
    public async IAsyncEnumerable<bool> Connect(ConnectionSettings connectionSettings, [EnumeratorCancellation] CancellationToken token)
    {
        var (ipAddress, _, _, _) = connectionSettings;
        _orionApi.SetConnectionSettings(connectionSettings);

        // Blocks with no retry limit, polling every three seconds until the service first answers
        // with success.
        while (!(await _orionApi.GetReplServiceAsync(token)).Success)
            await Task.Delay(3000, token);

        // Starts token renewal as a task that runs during the polling loop below and is awaited
        // only after that loop ends.
        var waitRepl = await _orionApi.AutoExtendTokenExpiration(_options.Value.ExtendTokenExpirationInterval, connectionSettings, token);

        var eventCount = await _orionApi.GetEventsCountAsync(token: token);
        if (!eventCount.Success)
        {
            yield return false;
            yield break;
        }

        var device = await getDevice(ipAddress, token);
        // A new device's LastEvent is set from the event count read above.
        Device = device ?? await createDevice(ipAddress, eventCount.Result, token);

        while (!token.IsCancellationRequested)
        {
            var r = await _orionApi.GetReplServiceAsync(token);

            yield return r.Success;

            await Task.Delay(3000, token);
        }

        await waitRepl;
    }

    /// <summary>
    /// The access level, time zone and key APIs are built fresh for each call and passed into the
    /// employee API.
    /// </summary>
    public IPersonApi GetPersonApi()
    {
        var accessLevelApi = GetAccessLevelApi();
        var timeZoneApi = GetTimeZoneApi();
        var keyApi = GetKeyApi();

        return new EmployeeApi(_orionApi, accessLevelApi, timeZoneApi, keyApi, _repository, _logger);
    }

    /// <summary>
    /// Reads Device, so this throws until Connect has loaded or created the device.
    /// </summary>
    public IEventApi GetEventApi() => new EventApi(_orionApi, _repository, Device, _options.Value, _logger);
    public IGrubberApi GetGrubberApi() => new GrubberApi(_orionApi, _options, _uidGenerator, _factory, _localizer, _logger);
    public IAccessLevelApi GetAccessLevelApi() => new AccessLevelApi(_orionApi, _repository, _logger);
    public ITimeZoneApi GetTimeZoneApi() => new TimeZoneApi(_orionApi, _repository, _logger);
    public ICommandApi GetCommandApi() => new CommandApi(_orionApi, _logger);
    public IKeyApi GetKeyApi() => new KeyApi(_orionApi, _logger);
    public IConfigApi GetConfigApi() => new ConfigApi(_orionApi, GetAccessLevelApi(), _logger);

    /// <summary>
    /// Gives the device a new Guid and saves it through UpdateDevice before returning it.
    /// </summary>
    private async Task<BolidDevice> createDevice(IPAddress ipAddress, int lastEvent, CancellationToken token)
    {
        var device = new BolidDevice()
               {
                   BolidDeviceId = Guid.NewGuid(),
                   Address = ipAddress.ToString(),
                   LastEvent = lastEvent
               };

        await _repository.UpdateDevice(device, token);
        _logger.LogDebug(Driver.LogId, "Created new device {0} {1}", device.Address, device.BolidDeviceId);
        return device;
    }

    private async Task<BolidDevice?> getDevice(IPAddress ipAddress, CancellationToken token)
    {
        // Matches on the address text, so a device is found again only when its stored address
        // equals ipAddress.ToString().
        var result = await _repository.GetDevice(x => x.Address == ipAddress.ToString(), token);
        return result.Result;
    }
    public void Dispose() { }
}
