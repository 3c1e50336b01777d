/*
 * Handles the ARM, DISARM and RESET_ALARM actions for a base input, arriving as a MediatR request.
 * Handle unpacks the request and dispatches on the action id. Each action first checks the input's
 * current state. When the check passes, it pushes one or two state changes over the root's data
 * bus and then patches the repository's cached settings for that unit. Every handled action
 * returns the same success result, whether or not a change was made.
 */
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.driver.peridect_plus.module.mediatr.request;
using dralaria.driver.peridect_plus.module.utils;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.peridect_plus.module.mediatr.response
{
    public class BaseInputCmnd(IPeridectPlusRepository repository)
        : IRequestHandler<Generic<(
            RootNode<IPeridectPlusApiFactory> root,
            IBaseInput input,
            IAction cmnd,
            IStringLocalizer localizer), ApiResult>, ApiResult>
    {
        /// <summary>
        /// Repository shared by every setter; only its cached settings are written here.
        /// </summary>
        private readonly IPeridectPlusRepository ev = repository;

        public async Task<ApiResult> Handle(Generic<(
            RootNode<IPeridectPlusApiFactory> root,
            IBaseInput input,
            IAction cmnd,
            IStringLocalizer localizer), ApiResult> request, CancellationToken token)
        {
            // The tuple carries everything a handler needs, so the handler keeps no per-request
            // state.
            var (root, input, cmnd, localizer) = request.Data;

            // Ids are matched exactly and case-sensitively, so "arm" falls to the default branch
            // and throws CoreException with Unknown_Action.
            return cmnd.Id switch
            {
                "ARM" => await arm(root.DataBus, root, input, localizer, token),
                "DISARM" => await disarm(root.DataBus, root, input, localizer, token),
                "RESET_ALARM" => await resetAlarm(root.DataBus, root, input, localizer, token),
                _ => throw new CoreException("Unknown action", CoreError.Unknown_Action, null)
            };
        }

        private async ValueTask<ApiResult> arm(IDataBus<IIxrarenModel> bus, IUnit root, IBaseInput baseInput, IStringLocalizer localizer, CancellationToken token)
        {
            // Arming only proceeds from DISARM, so repeating ARM on an armed input does nothing
            // yet still reports success.
            if (baseInput.IsActiveStates(States.DISARM))
                await setArm(baseInput, bus, localizer, token);

            return new ApiResult(true, "", 0);
        }

        private async ValueTask<ApiResult> disarm(IDataBus<IIxrarenModel> bus, IUnit root, IBaseInput baseInput, IStringLocalizer localizer, CancellationToken token)
        {
            if (baseInput.IsActiveStates(States.ARM))
                await setDisarm(baseInput, bus, localizer, token);

            return new ApiResult(true, "", 0);
        }

        private async ValueTask<ApiResult> resetAlarm(IDataBus<IIxrarenModel> bus, IUnit root, IBaseInput baseInput, IStringLocalizer localizer, CancellationToken token)
        {
            // Either ALARM or SABOTAGE qualifies, and both lead to the same setNormal path.
            if (baseInput.IsActiveStates(States.ALARM) || baseInput.IsActiveStates(States.SABOTAGE))
                await this.setNormal(baseInput, bus, localizer, token);

            return new ApiResult(true, "", 0);
        }

        private async Task setArm(IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            // The input is first set to ARM and then to NORMAL, in that order, so listeners on the
            // bus see the arm transition before the input settles.
            await unit.SetState(bus, localizer, States.ARM, token);
            await unit.SetState(bus, localizer, States.NORMAL, token);
            // The cache is patched only after both state changes complete, so an exception from
            // SetState leaves the cached flags untouched.
            await ev.UpdateCachedSettings(unit.InternalType, unit.Uid, x =>
            {
                x.IsArm = true;
                x.Prealarm = false;
                x.Alarm1 = false;
                x.Alarm2 = false;
            }, token);
        }

        private async Task setDisarm(IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            await unit.SetState(bus, localizer, States.DISARM, token);
            await unit.SetState(bus, localizer, States.NORMAL, token);
            await ev.UpdateCachedSettings(unit.InternalType, unit.Uid, x =>
            {
                x.IsArm = false;
                x.Prealarm = false;
                x.Alarm1 = false;
                x.Alarm2 = false;
            }, token);
        }

        private async Task setNormal(IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            // Unlike setArm and setDisarm, this path leaves IsArm as it was and only clears the
            // alarm flags.
            await unit.SetState(bus, localizer, States.NORMAL, token);
            await ev.UpdateCachedSettings(unit.InternalType, unit.Uid, x =>
            {
                x.Prealarm = false;
                x.Alarm1 = false;
                x.Alarm2 = false;
            }, token);
        }
    }
}
