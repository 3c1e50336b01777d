/*
 * Forwards door and output commands to the injected web service, tagging each call with the
 * company id and branch name fixed at construction. Every method returns the service task as it
 * is, without awaiting it or looking at its result.
 */
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.consts;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.solderel.module.api.impl;

public sealed class CommandApi : BaseApi, ICommandApi
{
    public CommandApi(int companyId, string branchName, IWebServiceApi api, ILogger logger)
        : base(api, logger)
    {
        CompanyId = companyId;
        BranchName = branchName;
    }

    internal int CompanyId { get; private set; }
    internal string BranchName { get; private set; }

    public Task<IApiResult> ActivateOutput(string outputName, CancellationToken token)
    {
        // Output calls pass the branch before the output name, while the door calls below pass the
        // door name before the branch, so the argument order differs between the two service
        // methods.
        return Api.SetOutputStatusAsync(CompanyId, BranchName, outputName, OutputStatus.Activation, token);
    }

    public Task<IApiResult> NormalizeOutput(string outputName, CancellationToken token)
    {
        return Api.SetOutputStatusAsync(CompanyId, BranchName, outputName, OutputStatus.Deactivation, token);
    }

    public Task<IApiResult> Lock(string doorName, CancellationToken token)
    {
        return Api.SetDoorStatusAsync(CompanyId, doorName, BranchName, DoorStatus.Lock, token);
    }

    public Task<IApiResult> Unlock(string doorName, CancellationToken token)
    {
        return Api.SetDoorStatusAsync(CompanyId, doorName, BranchName, DoorStatus.Unlock, token);
    }

    public Task<IApiResult> NormalLock(string doorName, CancellationToken token)
    {
        return Api.SetDoorStatusAsync(CompanyId, doorName, BranchName, DoorStatus.NormalLock, token);
    }

    public Task<IApiResult> InitiateGrantAccess(string doorName, CancellationToken token)
    {
        // Granting access is sent as the Open door status.
        return Api.SetDoorStatusAsync(CompanyId, doorName, BranchName, DoorStatus.Open, token);
    }

    public Task<IApiResult> UnlockAllDoor(CancellationToken token)
    {
        return Api.UnlockAllDoorsAsync(CompanyId, BranchName, token);
    }

    public Task<IApiResult> LockAllDoor(CancellationToken token)
    {
        return Api.LockAllDoorsAsync(CompanyId, BranchName, token);
    }

    /// <summary>
    /// Releases nothing, and the web service passed to the constructor is not disposed here.
    /// </summary>
    public void Dispose()
    {
    }
}
