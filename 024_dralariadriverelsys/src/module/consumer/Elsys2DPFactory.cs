/*
 * Builds data consumers for the driver's assembly. It looks up the ElsysDriver that owns the unit,
 * takes that driver's root node for the unit, and passes the root to a new Elsys2DataConsumer
 * together with its shared services. Control readers and data providers are never created here;
 * both factory methods return null.
 */
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.service;
using dralaria.driver.elsys.module.service.db;
using dralaria.driver.elsys.module.services;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.primitives.service.interfaces;
using AutoMapper;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.elsys.module.consumer;

internal class Elsys2DPFactory : IFactoryDataProcessor
{
    /// <inheritdoc />
    public string AsmName { get; } = "dralaria.driver.elsys";

    private readonly ILogger _logger;
    private readonly IDataProvider<Timezone> _tzProvider;
    private readonly IDataProvider<Person> _personProvider;
    private readonly IStringLocalizer _localizer;
    private readonly IDriverContext _driverContext;
    private readonly IElsysRepository _repository;
    private readonly IElsysApiFactory _apiFactory;
    private readonly IOptions<ElsysOptions> _options;
    private readonly IMapper _mapper;
    private readonly IMediator _mediator;
    private readonly IServiceProvider _serviceProvider;

    public Elsys2DPFactory(ILogger<Elsys2DPFactory> logger, 
        IMapper mapper, 
        IMediator mediator, 
        IDataProvider<Timezone> tzProvider,
        IDataProvider<Person> personProvider,
        IStringLocalizer<Elsys2DPFactory> localizer,
        IDriverContext driverContext,
        IElsysRepository repository,
        IOptions<ElsysOptions> options,
        IElsysApiFactory apiFactory,
        IServiceProvider serviceProvider)
    {
        _logger = logger;
        _tzProvider = tzProvider;
        _personProvider = personProvider;
        _localizer = localizer;
        _driverContext = driverContext;
        _apiFactory = apiFactory;
        _repository = repository;
        _options = options;
        _mapper = mapper;
        _mediator = mediator;
        _serviceProvider = serviceProvider;
    }

    /// <inheritdoc />
    public IDataConsumer CreateConsumer(string uid)
    {
        // The pattern check fails both when no controller exists for the uid and when the
        // controller is not an ElsysDriver, so either case takes this branch.
        if(_driverContext.GetDeviceController(uid) is not ElsysDriver controller)
        {
            _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to get device controller", nameof(Elsys2DPFactory));
            // Callers must handle a null consumer.
            return null;
        }

        // The root is looked up with the same uid, and it carries the ElsysApi used through
        // TryGetApi or GetApi.
        var root = controller.GetRoot(uid);
        // Each call builds a new consumer; the injected services are passed along and the root
        // belongs to that consumer.
        return new Elsys2DataConsumer(_logger, _tzProvider, _personProvider, _localizer, _apiFactory, _repository, _serviceProvider, _options, root);
    }

    /// <inheritdoc />
    public IControlReader CreateControlReader(string unitUid) => null;
    
    /// <inheritdoc />
    public IDataProvider<TData> CreateDataProvider<TData>(string uid) => null;
}
