/*
 * Handles a MediatR request that runs a door command on one branch: it takes the session from the
 * root node, asks the session's API for a command API bound to that branch, and dispatches on the
 * action id to lock or unlock all doors within a one-minute limit.
 */
#nullable enable

using System;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.solderel.module.api;
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.mediatr.request;
using dralaria.driver.solderel.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.solderel.module.mediatr.response
{
    public class BranchCmnd : IRequestHandler<Generic<(RootNode<ISession>, BranchUnit, IAction), IApiResult>, IApiResult>
    {
        private readonly ILogger _logger;

        public BranchCmnd(ILogger<BranchCmnd> logger)
        {
            _logger = logger;
        }

        public async Task<IApiResult> Handle(Generic<(RootNode<ISession>, BranchUnit, IAction), IApiResult> request, CancellationToken token)
        {
            var (root, branch, action) = request.Data;
            var session = root.DeviceLogic;
            if (session == null)
            {
                // Thrown before any API call when the root node carries no session logic.
                throw new ArgumentNullException("session");
            }

            var api = session.Api.GetCommandApi(branch, token);
            var localCts = CancellationTokenSource.CreateLinkedTokenSource(token);
            // The door call ends after one minute or when the caller cancels, whichever comes
            // first; getting the command API uses only the caller's token.
            localCts.CancelAfter(TimeSpan.FromMinutes(1));
            // An action id other than the two handled ones returns a failed result (false, empty
            // string, -1) instead of throwing.
            return action.Id switch
            {
                "LOCK_ALL_DOOR" => await lockAllDoor(api, localCts.Token),
                "UNLOCK_ALL_DOOR" => await unlockAllDoor(api, localCts.Token),
                _ => new ApiResult(false, string.Empty, -1)
            };
        }

        private async static ValueTask<IApiResult> lockAllDoor(ICommandApi api, CancellationToken token)
        {
            return await api.LockAllDoor(token);
        }

        private async static ValueTask<IApiResult> unlockAllDoor(ICommandApi api, CancellationToken token)
        {
            return await api.UnlockAllDoor(token);
        }
    }
}
