/*
 * Builds the API objects that manage an Elsys driver's configuration elements for a given root
 * node, in two families exposed through the three interfaces this class implements. The deferred
 * family is handed the shared logger, localizer and repository together with the caller's root.
 * The immediate family is handed the logger, a newly created IntentAcsApi and the service provider
 * instead of the repository. Nothing is cached: each call constructs a new API bound to the root
 * it was given, so two calls for the same root yield two separate instances.
 */
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.api;
using Microsoft.Extensions.Options;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.service.db;
using dralaria.lib.driver.abstraction;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.elsys.module.service;

/// <summary>
/// Implementation of the factory that produces an instance of APIs for managing an Elsys driver's configuration elements.
/// </summary>
/// <param name="logger">Logger.</param>
/// <param name="localizer">String localizer.</param>
/// <param name="repository">Elsys driver repository.</param>
/// <param name="options">Elsys driver options.</param>
/// <param name="serviceProvider">Service provider.</param>
internal class ElsysApiFactory(
    ILogger<ElsysApiFactory> logger,
    IStringLocalizer<ElsysApiFactory> localizer,
    IElsysRepository repository,
    IOptions<ElsysOptions> options,
    IServiceProvider serviceProvider): IElsysApiFactory, IElsysDeferredApiFactory, IElsysImmediateApiFactory
{
    /// <summary>
    /// Logger.
    /// </summary>
    private readonly ILogger<ElsysApiFactory> _logger = logger;

    /// <summary>
    /// String Localizer.
    /// </summary>
    private readonly IStringLocalizer<ElsysApiFactory> _localizer = localizer;


    /// <summary>
    /// Elsys repository.
    /// </summary>
    private readonly IElsysRepository _repository = repository;

    /// <summary>
    /// Service provider.
    /// </summary>
    private readonly IServiceProvider _serviceProvider = serviceProvider;

    /// <inheritdoc />
    public ValueTask<DeferredTimeblockApi> GetDeferredTimeblockApi(RootNode<ElsysApi> root, CancellationToken token)
    {
        // The entry carries DriverConstants.LOG_ID as its event id and the factory's own name as
        // the service placeholder, the same pattern every builder here uses.
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Creating deferred time block api", nameof(ElsysApiFactory));
        // ValueTask.FromResult hands back an already completed result, so the caller's await
        // finishes synchronously; the time block API is not given the factory itself.
        return ValueTask.FromResult(new DeferredTimeblockApi(_logger, _localizer, _repository, root));
    }

    /// <inheritdoc />
    public ValueTask<DeferredCardApi> GetDeferredCardApi(RootNode<ElsysApi> root, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Creating deferred card api", nameof(ElsysApiFactory));
        // Unlike the time block and holiday APIs, the card API also receives this factory as a
        // dependency, alongside the repository and the root it is scoped to.
        return ValueTask.FromResult(new DeferredCardApi(_logger, _localizer, this, _repository, root));
    }

    /// <inheritdoc />
    public ValueTask<DeferredAccessLevelApi> GetDeferredAccessLevelApi(RootNode<ElsysApi> root, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Creating deferred access level api", nameof(ElsysApiFactory));
        // As with cards, the access level API is passed the factory itself in addition to the
        // repository.
        return ValueTask.FromResult(new DeferredAccessLevelApi(_logger, _localizer, this, _repository, root));
    }

    /// <inheritdoc />
    public ValueTask<DeferredHolidayApi> GetDeferredHolidayApi(RootNode<ElsysApi> root, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Creating deferred holiday api", nameof(ElsysApiFactory));
        // Built the same way as the deferred time block API: repository-backed, localized, and
        // tied to the given root.
        return ValueTask.FromResult(new DeferredHolidayApi(_logger, _localizer, _repository, root));
    }

    /// <inheritdoc />
    public async ValueTask<ImmediateTimeblockApi> GetImmediateTimeblockApi(RootNode<ElsysApi> root, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Creating immediate time block api", nameof(ElsysApiFactory));

        // Create immediate ACS API 
        var acsApi = new IntentAcsApi();

        // The immediate API gets the service provider rather than the repository, and no
        // localizer; the root is passed through unchanged.
        return new ImmediateTimeblockApi(_logger, acsApi, _serviceProvider, root);
    }

    /// <inheritdoc />
    public async ValueTask<ImmediateCardApi> GetImmediateCardApi(RootNode<ElsysApi> root, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Creating immediate card api", nameof(ElsysApiFactory));

        // Create immediate ACS API 
        var acsApi = new IntentAcsApi();

        // A separate IntentAcsApi is created on each call, so two immediate card APIs never share
        // one instance.
        return new ImmediateCardApi(_logger, acsApi, _serviceProvider, root);
    }

    /// <inheritdoc />
    public async ValueTask<ImmediateAccessLevelApi> GetImmediateAccessLevelApi(RootNode<ElsysApi> root, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Creating immediate access level api", nameof(ElsysApiFactory));

        // Create immediate ACS API 
        var acsApi = new IntentAcsApi();

        // Same shape as the other immediate builders, differing only in the API type constructed.
        return new ImmediateAccessLevelApi(_logger, acsApi, _serviceProvider, root);
    }

    /// <inheritdoc />
    public async ValueTask<ImmediateHolidayApi> GetImmediateHolidayApi(RootNode<ElsysApi> root, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Creating immediate holiday api", nameof(ElsysApiFactory));

        // Create immediate ACS API 
        var acsApi = new IntentAcsApi();

        // Every immediate builder ends this way, returning a fresh API per call with no state kept
        // in the factory.
        return new ImmediateHolidayApi(_logger, acsApi, _serviceProvider, root);
    }
}
