/*
 * Writes access-control timezones to a device through the native SDK and reads plan data back with
 * ISAPI GET requests. It keeps, per device serial, repository links between a timezone's Uid and
 * the plan number used on the device. Create gets a number from the repository, writes the week
 * plan, then writes a plan template under the same number, and stores the link only if both writes
 * succeed. Update finds the stored link and rewrites only the week plan. Each SDK call copies its
 * structs to unmanaged pointers, which deferred disposals free when the method exits.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.extensions;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.driver.hikvision.acs.module.models;
using dralaria.driver.hikvision.acs.module.services.db;
using dralaria.lib.driver.utility;
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Runtime.InteropServices;

namespace dralaria.driver.hikvision.acs.module.api
{
    internal class TimezoneApi : BaseApi, ITimezoneApi
    {
        /// <summary>
        /// Holds the per-serial timezone links that map a timezone Uid to its device plan number.
        /// </summary>
        readonly IHikvisionRepository _repository;

        public TimezoneApi(
            IConnectionContext context,
            IHikvisionRepository repository,
            IStringLocalizer localizer,
            ILogger logger) : base(context, localizer, logger)
        {
            _repository = repository;
        }
        /// <summary>
        /// Sends the week plan built from the timezone to plan slot outerId. If the SDK reports
        /// failure, the error is logged and Failure is returned.
        /// </summary>
        public ApiResult WriteWeek(Timezone timezone, uint outerId, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // настройка недельного плана
            var weekPlan = createHikWeekPlan(timezone);
            // dwSize is set before taking the pointer because the same value is passed as the
            // buffer length in the SDK call.
            weekPlan.SetStructSize();
            var weekPlanPointer = weekPlan.GetStructurePtr();
            // The deferred free runs when the method exits, whether it returns success, returns
            // failure or throws.
            using var _ = Defer.Make(() => Marshal.FreeHGlobal(weekPlanPointer));
            // условия недельного плана
            NET_DVR_WEEK_PLAN_COND weekPlanCond;
            MarshalUtils.GetSizedStruct(out weekPlanCond);
            weekPlanCond.dwWeekPlanNumber = outerId;
            var weekPlanConditionPointer = weekPlanCond.GetStructurePtr();
            using var __ = Defer.Make(() => Marshal.FreeHGlobal(weekPlanConditionPointer));
            // указатель на результирующий код
            var dwRet = Marshal.AllocHGlobal(Constants.UInt32Size);
            using var ___ = Defer.Make(() => Marshal.FreeHGlobal(dwRet));
            // The count Constants.UIntOne pairs one condition buffer with one config buffer of the
            // sizes given.
            var isSuccess = HikSDK.NET_DVR_SetDeviceConfig(_context.UserId,
                 Constants.NET_DVR_SET_WEEK_PLAN_CFG,
                 Constants.UIntOne,
                 weekPlanConditionPointer,
                 weekPlanCond.dwSize,
                 dwRet,
                 weekPlanPointer,
                 weekPlan.dwSize);

            // A zero return means failure. NET_DVR_GetLastError is read at once, before any other
            // SDK call is made.
            if (isSuccess == 0)
            {
                var hikError = HikSDK.NET_DVR_GetLastError();
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to write week. SDK error: {error}. Serial: {serial}", nameof(TimezoneApi), hikError.ToString(), _context.DeviceSerial);
                return ApiResult.Failure();
            }

            return ApiResult.Success();
        }
        /// <summary>
        /// Creates plan template number outerId pointing at week plan number outerId, so a
        /// timezone's template and week plan share one number. The timezone name is converted to a
        /// 32-byte array.
        /// </summary>
        public ApiResult WriteWeekPlanTemplate(Timezone timezone, uint outerId, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // настройка шаблона плана доступа 
            var planTemplate = new NET_DVR_PLAN_TEMPLATE
            {
                byEnable = ByteToBoolEnum.YES, // включен ли шаблон.
                dwWeekPlanNo = outerId, // Номер недельного плана
                byTemplateName = timezone.Name.StringToByteArray(32u) // Шаблон идентификатора имени
            };
            planTemplate.SetStructSize();
            var planPointer = planTemplate.GetStructurePtr();
            using var _ = Defer.Make(() => Marshal.FreeHGlobal(planPointer));
            // условия шаблона плана доступа 
            var planCond = new NET_DVR_PLAN_TEMPLATE_COND();
            planCond.SetStructSize();
            planCond.dwPlanTemplateNumber = outerId;
            var planConditionPointer = planCond.GetStructurePtr();
            using var __ = Defer.Make(() => Marshal.FreeHGlobal(planConditionPointer));
            // указатель на результирующий код
            var dwRet = Marshal.AllocHGlobal(Constants.UInt32Size);
            using var ___ = Defer.Make(() => Marshal.FreeHGlobal(dwRet));
            var isSuccess = HikSDK.NET_DVR_SetDeviceConfig(_context.UserId,
                 Constants.NET_DVR_SET_PLAN_TEMPLATE_CFG,
                 Constants.UIntOne,
                 planConditionPointer,
                 planCond.dwSize,
                 dwRet,
                 planPointer,
                 planTemplate.dwSize);

            if (isSuccess == 0)
            {
                var hikError = HikSDK.NET_DVR_GetLastError();
                _logger.LogError(DriverConsts.LogId, "[{0}] Plan template upload failed. SDK error: {error}. Serial: {serial}", nameof(TimezoneApi), hikError.ToString(), _context.DeviceSerial);
                return ApiResult.Failure();
            }

            return ApiResult.Success();
        }

        /// <summary>
        /// Steps run in order. If the week plan write fails, the template is not attempted and that
        /// failure is returned. If the template fails, the week plan stays on the device but no
        /// link is stored. The number from GetNextTZId is only persisted on full success.
        /// </summary>
        public async Task<ApiResult> Create(Timezone timezone, CancellationToken token)
        {
            var link = new HikTimeZoneLink
            {
                InnerId = timezone.Uid,
                OuterId = await _repository.GetNextTZId(_context.DeviceSerial, token),
                SerialNumber = _context.DeviceSerial,
            };

            var result = WriteWeek(timezone, link.OuterId, token);
            if (result.IsSuccess)
            {
                result = WriteWeekPlanTemplate(timezone, link.OuterId, token);
                if (result.IsSuccess)
                {
                    // Saving the link last keeps the repository from pointing at a plan number
                    // whose template was never written.
                    await _repository.UpdateLink(context => context.TimeZoneLinks, link, token);
                    return ApiResult.Success();
                }
            }

            return result;
        }
        /// <summary>
        /// Only the week plan is rewritten under the linked number. The template and its name are
        /// left as first written. A missing link is logged and returns Failure without any device
        /// call.
        /// </summary>
        public async Task<ApiResult> Update(Timezone timezone, CancellationToken token)
        {
            var link = await _repository.GetLink(c => c.TimeZoneLinks, _context.DeviceSerial, tz => tz.InnerId == timezone.Uid, token);
            if (link == null)
            {
                _logger.LogError(DriverConsts.LogId, "[{0}] Timezone link not found. Uid: {uid}. Serial: {serial}", nameof(TimezoneApi), timezone.Uid, _context.DeviceSerial);
                return ApiResult.Failure();
            }

            return WriteWeek(timezone, link.OuterId, token);
        }

        public ApiResult<UserRightPlanTemplate> GetRightPlanTemplate(string planTemplateNo, CancellationToken token)
        {
            // The HTTP method is part of the request string passed to ISAPIGet, and planTemplateNo
            // is inserted into the path as given.
            var URL = string.Format("GET /ISAPI/AccessControl/UserRightPlanTemplate/{0}?format=json", planTemplateNo);
            var apiResult = ISAPIGet<UserRightPlanTemplateWrapper>(URL, token);
            if (!apiResult.IsSuccess)
            {
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get right plan template. TemplateNo: {templateNo}. Serial: {serial}", nameof(TimezoneApi), planTemplateNo, _context.DeviceSerial);
                return ApiResult<UserRightPlanTemplate>.Failure();
            }
            // Unwraps the JSON wrapper so callers get the inner template object.
            return ApiResult.Success(apiResult.Data.UserRightPlanTemplate);
        }
        public ApiResult<UserRightWeekPlanCfg> GetWeekPlan(int weekPlanNo, CancellationToken token)
        {
            // Same request shape as GetRightPlanTemplate, but for the week plan config with the
            // given number.
            var URL = string.Format("GET /ISAPI/AccessControl/UserRightWeekPlanCfg/{0}?format=json", weekPlanNo);
            var apiResult = ISAPIGet<UserRightWeekPlanCfgWrapper>(URL, token);
            if (!apiResult.IsSuccess)
            {
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get week plan config. PlanNo: {planNo}. Serial: {serial}", nameof(TimezoneApi), weekPlanNo, _context.DeviceSerial);
                return ApiResult<UserRightWeekPlanCfg>.Failure();
            }
            return ApiResult.Success(apiResult.Data.UserRightWeekPlanCfg);
        }
        /// <summary>
        /// Clears every card-right week plan on the device, then deletes all timezone links for
        /// this serial. If the device call fails, the links are kept. The finally block frees the
        /// pointer even if the repository call throws.
        /// </summary>
        public async Task<ApiResult> DeleteAll(CancellationToken token)
        {
            NET_DVR_ACS_PARAM_TYPE acsParamType;
            MarshalUtils.GetSizedStruct(out acsParamType);
            acsParamType.dwParamType = AcsParamsFlags.CARD_RIGHT_WEEK_PLAN;
            var acsParamTypePointer = acsParamType.GetStructurePtr();
            var freeAcsParamTypePointer = Defer.Make(() => Marshal.FreeHGlobal(acsParamTypePointer));
            try
            {
                // The size passed is the managed marshal size of the param-type struct.
                var result = HikSDK.NET_DVR_RemoteControl(_context.UserId, Constants.NET_DVR_CLEAR_ACS_PARAM, acsParamTypePointer, (uint)Marshal.SizeOf<NET_DVR_ACS_PARAM_TYPE>());
                if (result is 0)
                {
                    var error = HikSDK.NET_DVR_GetLastError();
                    _logger.LogError(DriverConsts.LogId, "[{0}] Failed to remove timezones from device. SDK error: {error}. Serial: {serial}", nameof(TimezoneApi), error.ToString(), _context.DeviceSerial);
                    return ApiResult.Failure();
                }

                await _repository.DeleteLinks(c => c.TimeZoneLinks, _context.DeviceSerial, token);

                return ApiResult.Success();
            }
            finally
            {
                freeAcsParamTypePointer.Dispose();
            }
        }

        /// <summary>
        /// Fills a flat segment array holding MaxSegmentCount slots per day. Interval k of day d
        /// goes to index d * MaxSegmentCount + k. For example, day 2, interval 1 lands at 2 *
        /// MaxSegmentCount + 1.
        /// </summary>
        private NET_DVR_WEEK_PLAN_CFG createHikWeekPlan(Timezone timezone)
        {
            var weekPlan = new NET_DVR_WEEK_PLAN_CFG
            {
                byEnable = ByteToBoolEnum.YES,
                struPlanCfg = new NET_DVR_SINGLE_PLAN_SEGMENT[Constants.MaxDaysPerWeek * Constants.MaxSegmentCount],
            };

            for (int day = 0; day < Constants.MaxDaysPerWeek; day++)
            {
                // Maps the loop index to a single day flag: day 0 gives 1, day 2 gives 4, so bit i
                // stands for day i.
                var weekday = (ActiveDay)(byte)(1 << day);
                // An always-on timezone fills only the first slot of each day with an enabled
                // segment. Its Intervals are ignored.
                if (timezone.IsAlways())
                {
                    // An always-on timezone fills only the first segment of each day.
                    weekPlan.struPlanCfg[day * Constants.MaxSegmentCount] = new NET_DVR_SINGLE_PLAN_SEGMENT(true);
                }
                else
                {
                    // Intervals beyond MaxSegmentCount are dropped. With no intervals, every slot
                    // keeps its default value.
                    var end = Math.Min(Constants.MaxSegmentCount, timezone.Intervals.Count);
                    for (int interval = 0; interval < end; interval++)
                    {
                        var segment = timezone.Intervals.ElementAt(interval);
                        var isDayActive = segment.Days.HasFlag(weekday);
                        // A disabled segment still occupies slot k on days the interval doesn't
                        // cover. This keeps each interval at the same slot index on every day of
                        // the week.
                        weekPlan.struPlanCfg[day * Constants.MaxSegmentCount + interval] = isDayActive
                            ? new NET_DVR_SINGLE_PLAN_SEGMENT(segment.Begin, segment.End)
                            : new NET_DVR_SINGLE_PLAN_SEGMENT(false);
                    }
                }
            }

            return weekPlan;
        }
    }
}
