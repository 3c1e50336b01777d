/*
 * Builds the driver's API objects from services injected once into the constructor.
 * GetPeridectPlusApi creates a new PeridectPlusApi for the given root settings on every call.
 * GetStateApi and GetGrubberApi wrap an API that the caller already holds, so the main API has to
 * be created first and then passed in. The factory keeps no per-call state, and options.Value is
 * read again at each call.
 */
using dralaria.driver.peridect_plus.module.api.impl;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.interfaces;
using AutoMapper;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using IPeridectPlusApi = dralaria.driver.peridect_plus.module.api.interfaces.IPeridectPlusApi;

namespace dralaria.driver.peridect_plus.module.services;

internal sealed class PeridectPlusApiFactory : IPeridectPlusApiFactory, IDisposable
{
    // DI
    private IPeridectDiscovery pd;
    private IPeridectPlusRepository repository;
    private ILogger<PeridectPlusApiFactory> logger;
    private IOptions<PeridectPlusOptions> options;
    private IStringLocalizer<PeridectPlusDriver> localizer;
    private IMapper mapper;

    // constructor
    public PeridectPlusApiFactory(IPeridectDiscovery peridectDiscovery, IPeridectPlusRepository repository,
        ILogger<PeridectPlusApiFactory> logger, IOptions<PeridectPlusOptions> options,
        IStringLocalizer<PeridectPlusDriver> localizer, IMapper mapper)
    {
        pd = peridectDiscovery;
        this.repository = repository;
        this.logger = logger;
        this.options = options;
        this.localizer = localizer;
        this.mapper = mapper;
    }

    // interface methods
    public IPeridectPlusApi GetPeridectPlusApi(RootSettings rootSettings)
        => new PeridectPlusApi(rootSettings, pd, options.Value, mapper, logger, localizer);

    /// <summary>
    /// Only the state API receives the repository; the grubber API gets just the wrapped API, the
    /// localizer and the logger.
    /// </summary>
    public IStateApi GetStateApi(IPeridectPlusApi api)
        => new StateApi(api, options.Value, repository, localizer, logger);

    public IGrubberApi GetGrubberApi(IPeridectPlusApi api)
        => new GrubberApi(api, localizer, logger);

    // IDisposable implementation
    public void Dispose()
    {
    }
}
