/*
 * Removes holidays from controller devices and keeps the stored holiday links in step with what
 * the controller holds. The controller API is taken from the root node on first use and cached. In
 * DeleteAll, the controller call comes first and the repository cleanup second, so local links
 * change only on a confirmed delete.
 */
using dralaria.lib.driver.abstraction;
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.exceptions;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.api.models.parsers;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.extensions;
using dralaria.driver.elsys.module.service.db;
using dralaria.boilerplate.data.model;

using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.api;
internal class HolidayApi
{
    private readonly RootNode<ElsysApi> _root;
    private readonly IElsysRepository _repository;
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;
    private ElsysApi _api;

    /// <summary>
    /// Resolved on first access and cached in _api, so every later call and every ControllerId read
    /// use the same instance. The root must be able to supply the API by the time any method runs.
    /// </summary>
    protected ElsysApi Api =>
        _api ??= _root.GetApi();

    public HolidayApi(
        ILogger logger,
        IStringLocalizer localizer,
        IElsysRepository repository,
        RootNode<ElsysApi> root)
    {
        _logger = logger;
        _localizer = localizer;
        _repository = repository;
        _root = root;
    }

    public ValueTask<ApiResult> Create(
    CancellationToken token,
    params Timezone[] model)
    {
        return ValueTask.FromResult(ApiResult.Success());
    }

    public async ValueTask<ApiResult> DeleteAll(List<int> deviceIds, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Deleting all holidays", nameof(HolidayApi));

        // One bulk call covers every id in deviceIds. On failure, its error is passed back
        // unchanged in the failed result.
        var delete = await Api.DeleteAllHolidays(token, deviceIds);

        if (!delete.IsSuccess)
        {
            _logger.LogError(DriverConstants.LOG_ID, "[{service}] Failed to delete all holidays", nameof(HolidayApi));
            return ApiResult.Fail(delete.Error);
        }

        // Local holiday links are removed only after the controller confirmed the bulk delete; a
        // failed delete leaves them untouched.
        await _repository.HolidayLinkRepository.DeleteAllLinks(Api.ControllerId, deviceIds, token);

        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] All holidays deleted", nameof(HolidayApi));
        return ApiResult.Success();
    }

}
