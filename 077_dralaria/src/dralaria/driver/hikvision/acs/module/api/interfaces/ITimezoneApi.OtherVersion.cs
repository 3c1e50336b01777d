/*
 * Declares timezone creation, update and bulk deletion, plus reads of the device's right plan
 * templates and week plans.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.models;
using HikSDKWrapper.isapi.models;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

/// <summary>
/// timezones
/// </summary>
internal interface ITimezoneApi
{
    Task<ApiResult> Create(Timezone timezone, CancellationToken token);

    Task<ApiResult> Update(Timezone timezone, CancellationToken token);

    Task<ApiResult> DeleteAll(CancellationToken token);

    /// <summary>
    /// Plan templates are looked up by a string number, while week plans below are looked up by an
    /// int.
    /// </summary>
    ApiResult<UserRightPlanTemplate> GetRightPlanTemplate(string planTemplateNo, CancellationToken token);

    ApiResult<UserRightWeekPlanCfg> GetWeekPlan(int weekPlanNo, CancellationToken token);
}
