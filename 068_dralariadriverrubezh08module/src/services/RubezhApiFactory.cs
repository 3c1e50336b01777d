/*
 * Builds the device client and the feature APIs that sit on top of it. GetRubezhApi must run
 * first: it creates a RubezhApi for the device serial number and connects it over Ethernet or
 * serial settings. The caller then passes that client, and usually the root node, into the other
 * getters. Each getter builds a new instance on every call and returns it in an already-completed
 * ValueTask, along with the dependencies injected once in the constructor.
 */
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;

namespace dralaria.driver.rubezh_08.module.services;

internal class RubezhApiFactory : IRubezhApiFactory
{
    private readonly ILogger<RubezhApiFactory> _logger;
    private readonly IStringLocalizer<RubezhApiFactory> _localizer;
    private readonly ITransportFactory<ITransport<byte[]>> _transportFactory;
    /// <summary>
    /// Goes to the event, person, timezone and access-level APIs, so those four share this one
    /// repository instance.
    /// </summary>
    private readonly IRubezhRepository _repository;
    /// <summary>
    /// Used both by the RubezhApi client and by EventApi.
    /// </summary>
    private readonly IOptions<RubezhOptions> _options;
    /// <summary>
    /// Only GrubberApi receives the mapper.
    /// </summary>
    private readonly IMapper _mapper;

    public RubezhApiFactory(ILogger<RubezhApiFactory> logger, IStringLocalizer<RubezhApiFactory> localizer,
        ITransportFactory<ITransport<byte[]>> transportFactory, IRubezhRepository repository, IOptions<RubezhOptions> options, IMapper mapper)
    {
        _logger = logger;
        _localizer = localizer;
        _transportFactory = transportFactory;
        _repository = repository;
        _options = options;
        _mapper = mapper;
    }


    /// <summary>
    /// Creates the client first and then connects it according to the runtime type of
    /// ProtocolSettings. The token reaches only the Connect call.
    /// </summary>
    public async ValueTask<IRubezhApi> GetRubezhApi<T>(ConnectionSettings<T> connectionSettings, CancellationToken token) where T : struct
    {
        var api = new RubezhApi(connectionSettings.SerialNumber, _logger, _options, _transportFactory);
        // Pattern matching picks the Connect overload. Any other settings type, or null, matches
        // neither case, so the client is returned without Connect having been called.
        switch (connectionSettings.ProtocolSettings)
        {
            case EthernetSettings ethernet: await api.Connect(ethernet, token).ConfigureAwait(false); break;
            case SerialSettings serial: await api.Connect(serial, token).ConfigureAwait(false); break;
        }

        return api;
    }

    /// <summary>
    /// This getter and the ones below do no I/O and await nothing, so each wraps the new object in
    /// a ValueTask directly. Their token arguments are not read.
    /// </summary>
    public ValueTask<IGrubberApi> GetGrubberApi(RootNode<IRubezhApi> root, IRubezhApi rubezhApi, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating grubber api", nameof(RubezhApiFactory));
        return new ValueTask<IGrubberApi>(new GrubberApi(_logger, _localizer, rubezhApi, _mapper, root));
    }

    public ValueTask<IConfigApi> GetConfigApi(RootNode<IRubezhApi> root, IRubezhApi rubezhApi, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating config api", nameof(RubezhApiFactory));
        return new ValueTask<IConfigApi>(new ConfigApi(_logger, _localizer, rubezhApi, root));
    }

    public ValueTask<IEventApi> GetEventApi(RootNode<IRubezhApi> root, IRubezhApi rubezhApi, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating event api", nameof(RubezhApiFactory));
        return new ValueTask<IEventApi>(new EventApi(_logger, rubezhApi, _repository, _options, root));
    }

    public ValueTask<ICommandApi> GetCommandApi(IRubezhApi rubezhApi, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating command api", nameof(RubezhApiFactory));
        // Unlike the other getters, CommandApi receives no root node and no repository, only the
        // logger and the client.
        return new ValueTask<ICommandApi>(new CommandApi(_logger, rubezhApi));
    }

    public ValueTask<IPersonApi> GetPersonApi(RootNode<IRubezhApi> root, IRubezhApi rubezhApi, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating person api", nameof(RubezhApiFactory));
        return new ValueTask<IPersonApi>(new PersonApi(_logger, rubezhApi, _repository, root));
    }

    public ValueTask<ITimezoneApi> GetTimezoneApi(RootNode<IRubezhApi> root, IRubezhApi rubezhApi, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating timezone api", nameof(RubezhApiFactory));
        return new ValueTask<ITimezoneApi>(new TimezoneApi(_logger, rubezhApi, _repository, root));
    }

    public ValueTask<IAccessLevelApi> GetAccessLevelApi(RootNode<IRubezhApi> root, IRubezhApi rubezhApi, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating access level api", nameof(RubezhApiFactory));
        return new ValueTask<IAccessLevelApi>(new AccessLevelApi(_logger, rubezhApi, _repository, root));
    }
}
