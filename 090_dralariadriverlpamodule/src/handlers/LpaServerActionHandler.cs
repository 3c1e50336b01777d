/*
 * Handles actions aimed at the LPA server unit. Only the get-time action is routed. It asks the
 * API for the server's current time and turns that into a success event on the unit.
 */
namespace dralaria.driver.lpa.module.handlers;

using System;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.lpa.module.api;
using dralaria.driver.lpa.module.consts;
using dralaria.driver.lpa.module.extensions;
using dralaria.driver.lpa.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

public class LpaServerActionHandler : BaseLpaActionsHandler
{
    readonly LpaServer _server;

    public LpaServerActionHandler(RootNode<ILpaApi> root, LpaServer server, IUnit unit, IStringLocalizer localizer)
        :base(root, unit, localizer)
    {
        _server = server;
    }

    public override ValueTask<ActionHandleResult> Handle(IAction action, CancellationToken token)
    {
        // Only ACT_GET_TIME is accepted. Any other id throws synchronously instead of returning a
        // faulted ValueTask.
        return action.Id switch
        {
            LpaActions.ACT_GET_TIME => getTime(action, token),
            _ => throw new NotSupportedException($"ActionId = {action.Id} not supported for LpaServer")
        };
    }

    /// <summary>
    /// The API's exception propagates if the time request fails. States stay null because reading
    /// the time changes no unit state.
    /// </summary>
    async ValueTask<ActionHandleResult> getTime(IAction action, CancellationToken token)
    {
        DateTime timeFromServer = await _api.GetServerTime(token);

        return new ActionHandleResult(_unit.CreateGetTimeFromServerSuccessEvent(_localizer, timeFromServer), null);
    }
}
