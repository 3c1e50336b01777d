using dralaria.driver.elsys.module.api.interfaces;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.extensions;
using dralaria.driver.elsys.module.service.db;
using dralaria.lib.driver.abstraction;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.api;

/// <summary>
/// Clears every holiday for a set of devices by dropping their stored holiday links and returning
/// the change built by the ACS API, rather than sending anything through the request pipeline.
/// </summary>
internal class DeferredHolidayApi
{
    private readonly RootNode<ElsysApi> _root;
    private readonly IElsysRepository _repository;
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;

    private ElsysApi? _api;
    /// <summary>
    /// The API is fetched from the root node on first use and cached, so construction never needs
    /// the root to be ready yet.
    /// </summary>
    protected ElsysApi Api => _api ??= _root.GetApi();
    protected IAcsApi AcsApi => Api.AcsApi;

    public DeferredHolidayApi(ILogger logger, IStringLocalizer localizer, IElsysRepository repository, RootNode<ElsysApi> root)
    {
        _logger = logger;
        _localizer = localizer;
        _repository = repository;
        _root = root;
    }

    public async ValueTask<ChangeItem> DeleteAll(List<int> deviceIds, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Deleting all holidays", nameof(DeferredHolidayApi));
        
        // The stored holiday links are removed before the change is built; if this call throws, no
        // change item is returned.
        await _repository.HolidayLinkRepository.DeleteAllLinks(Api.ControllerId, deviceIds, token);
        return AcsApi.DeleteAllHolidays(deviceIds);
    }
}
