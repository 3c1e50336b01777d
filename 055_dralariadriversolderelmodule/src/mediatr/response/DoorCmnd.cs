/*
 * MediatR handler for a door action. It unpacks the root, branch, door and action, takes the
 * session from the root, gets the branch's command API, and maps the action id to lock, unlock,
 * normal lock or grant access on the door's api name. Every call is limited to one minute in
 * addition to the caller's token.
 */
using dralaria.driver.solderel.module.api;
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.mediatr.request;
using dralaria.driver.solderel.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;

namespace dralaria.driver.solderel.module.mediatr.response;

/// <summary>
/// Sends a door's action to its branch through the command API, the door named by its api_name.
/// </summary>
public class DoorCmnd : IRequestHandler<Generic<(RootNode<ISession>, BranchUnit, DoorUnit, IAction), IApiResult>, IApiResult>
{
    public async Task<IApiResult> Handle(Generic<(RootNode<ISession>, BranchUnit, DoorUnit, IAction), IApiResult> request, CancellationToken token)
    {
        var (root, branch, door, action) = request.Data;
        // A root without a session throws ArgumentNullException with the parameter name "session".
        var session = root.DeviceLogic ?? throw new ArgumentNullException("session");
        var api = session.Api.GetCommandApi(branch, token);
        // The linked source cancels when the caller cancels or after one minute. It is disposed
        // only after the awaited call returns.
        using var localCts = CancellationTokenSource.CreateLinkedTokenSource(token);
        localCts.CancelAfter(TimeSpan.FromMinutes(1));
        // An action id not in the list returns a failed result without contacting the device.
        return action.Id switch
        {
            Reacts.LOCK => await api.Lock(door.ApiName, localCts.Token),
            Reacts.UNLOCK => await api.Unlock(door.ApiName, localCts.Token),
            Reacts.NORMALIZE => await api.NormalLock(door.ApiName, localCts.Token),
            Reacts.OPEN => await api.InitiateGrantAccess(door.ApiName, localCts.Token),
            _ => new ApiResult(false, string.Empty, -1)
        };
    }
}
