/*
 * MediatR handler for an output action. It unpacks the root, branch, output and action, takes the
 * session from the root, and gets the branch's command API. Activate and normalize go to the
 * output's api name, each limited to one minute in addition to the caller's token.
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
/// Sends an output's action to its branch through the command API, the output named by its api_name.
/// </summary>
public class OutputCmnd : IRequestHandler<Generic<(RootNode<ISession>, BranchUnit, OutputUnit, IAction), IApiResult>, IApiResult>
{
    public async Task<IApiResult> Handle(Generic<(RootNode<ISession>, BranchUnit, OutputUnit, IAction), IApiResult> request, CancellationToken token)
    {
        var (root, branch, output, action) = request.Data;
        // A root without a session throws ArgumentNullException with the parameter name "session".
        var session = root.DeviceLogic ?? throw new ArgumentNullException("session");
        var api = session.Api.GetCommandApi(branch, token);
        // The call ends when the caller cancels or after one minute, whichever comes first.
        using var localCts = CancellationTokenSource.CreateLinkedTokenSource(token);
        localCts.CancelAfter(TimeSpan.FromMinutes(1));
        // Any other action id returns a failed result without calling the branch.
        return action.Id switch
        {
            Reacts.ACTIVATE => await api.ActivateOutput(output.ApiName, localCts.Token),
            Reacts.NORMALIZE => await api.NormalizeOutput(output.ApiName, localCts.Token),
            _ => new ApiResult(false, string.Empty, -1)
        };
    }
}
