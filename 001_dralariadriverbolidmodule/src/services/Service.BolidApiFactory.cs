/*
 * Builds the API objects the Bolid driver uses to talk to an Orion Pro server. GetOrionApi is the
 * entry point. It looks up a stored device record by the connection's IP address, or creates and
 * saves one with a fresh Guid when none exists. It then wraps that device id and the connection
 * settings in an ApiContext and connects an OrionProDecorator before returning it. Every other Get
 * method takes that connected IContextOrionApi and wraps it in a new, uncached API object with the
 * shared repository, options and logger. GetPersonApi and GetConfigApi build their dependent APIs
 * from this same factory.
 */
using System.Net;
using System.Security.Cryptography;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.impl;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.api.orion_pro;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.interfaces;
using dralaria.lib.draw.service;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.bolid.module.services;

/// <summary>
/// Keeps no state beyond the injected services, so every call returns fresh objects, and two calls
/// for the same connection share nothing but those services.
/// </summary>
internal class BolidApiFactory(
    IImageConverter<BolidDriver> imageConverter,
    IUidGenerator<IUnit> uidGenerator,
    IFactory factory,
    ILogger<BolidApiFactory> logger,
    IMapper mapper,
    IBolidRepository repository,
    IStringLocalizer<BolidDriver> localizer,
    IOptions<BolidOptions> options
) : IBolidApiFactory
{
    private readonly IImageConverter<BolidDriver> _imageConverter = imageConverter;
    private readonly IUidGenerator<IUnit> _uidGenerator = uidGenerator;
    private readonly IFactory _factory = factory;
    private readonly ILogger _logger = logger;
    private readonly IMapper _mapper = mapper;
    private readonly IStringLocalizer _localizer = localizer;
    private readonly IBolidRepository _repository = repository;
    private readonly IOptions<BolidOptions> _options = options;

    public async ValueTask<IContextOrionApi> GetOrionApi(ConnectionSettings connectionSettings, CancellationToken token)
    {
        // The ?? calls createDevice only when the lookup returns null. A new address therefore
        // gets a device with a new Guid that is saved before the connection is tried, and a failed
        // connection does not remove that record.
        var device = await getDevice(connectionSettings.IpAddress, token) ?? await createDevice(connectionSettings.IpAddress, token);

        // The context carries the device id rather than the address, so later connections to the
        // same address reuse the stored BolidDeviceId.
        var context = new ApiContext(device.BolidDeviceId, connectionSettings);
        var orionApi = new OrionProDecorator(_logger, _mapper, _options, context);
        var connected = await orionApi.Connect(token);
        // An unsuccessful Connect result becomes a CoreException with CoreError.NotFound, so the
        // device is not saved again and no API is returned.
        if (!connected.Success)
        {
            throw new CoreException("Connection failed", CoreError.NotFound);
        }

        // The device is saved here only after a successful connect; for a device just created by
        // createDevice this is its second save.
        await _repository.UpdateDevice(device, token);
        return orionApi;
    }

    public async ValueTask<IPersonApi> GetPersonApi(IContextOrionApi orionApi, CancellationToken token)
    {
        // The three dependencies are built one after another over the same orionApi; each of these
        // Get methods returns an already completed ValueTask.
        var accessLevelApi = await GetAccessLevelApi(orionApi, token);
        var timeZoneApi = await GetTimeZoneApi(orionApi, token);
        var keyApi = await GetKeyApi(orionApi, token);

        // EmployeeApi gets its own access level, time zone and key API instances, not ones a
        // caller may already hold for this connection.
        return new EmployeeApi(_imageConverter, orionApi, accessLevelApi, timeZoneApi, keyApi, _repository, _options, _logger);
    }

    public ValueTask<IEventApi> GetEventApi(IContextOrionApi orionApi, CancellationToken token)
    {
        return new ValueTask<IEventApi>(new EventApi(orionApi, _repository, _options, _logger));
    }

    public ValueTask<IGrubberApi> GetGrubberApi(IContextOrionApi orionApi, CancellationToken token)
    {
        return new ValueTask<IGrubberApi>(new GrubberApi(orionApi, _options, _uidGenerator, _factory, _localizer, _logger));
    }

    public ValueTask<IAccessLevelApi> GetAccessLevelApi(IContextOrionApi orionApi, CancellationToken token)
    {
        return new ValueTask<IAccessLevelApi>(new AccessLevelApi(orionApi, _repository, _options, _logger));
    }

    public ValueTask<ITimeZoneApi> GetTimeZoneApi(IContextOrionApi orionApi, CancellationToken token)
    {
        return new ValueTask<ITimeZoneApi>(new TimeZoneApi(orionApi, _repository, _logger));
    }

    public ValueTask<ICommandApi> GetCommandApi(IContextOrionApi orionApi, CancellationToken token)
    {
        return new ValueTask<ICommandApi>(new CommandApi(orionApi, _logger));
    }

    public ValueTask<IKeyApi> GetKeyApi(IContextOrionApi orionApi, CancellationToken token)
    {
        return new ValueTask<IKeyApi>(new KeyApi(orionApi, _options, _logger));
    }

    public async ValueTask<IConfigApi> GetConfigApi(IContextOrionApi orionApi, CancellationToken token)
    {
        // ConfigApi gets a new AccessLevelApi over the same connection.
        var levelApi = await GetAccessLevelApi(orionApi, token);

        return new ConfigApi(orionApi, levelApi, _options, _logger);
    }

    /// <summary>
    /// Stores the address as IPAddress.ToString() text, the same form getDevice compares against.
    /// </summary>
    private async Task<BolidDevice> createDevice(IPAddress ipAddress, CancellationToken token)
    {
        var device = new BolidDevice()
        {
            BolidDeviceId = Guid.NewGuid(),
            Address = ipAddress.ToString()
        };

        await _repository.UpdateDevice(device, token);

        _logger.LogDebug(Driver.LogId, "Created new device {0} {1}", device.Address, device.BolidDeviceId);
        return device;
    }

    private async Task<BolidDevice?> getDevice(IPAddress ipAddress, CancellationToken token)
    {
        // The comparison depends on both sides using IPAddress.ToString() text. Result is null
        // when no record matches, which makes GetOrionApi create one.
        return (await _repository.GetDevice(x => x.Address == ipAddress.ToString(), token)).Result;
    }
}
