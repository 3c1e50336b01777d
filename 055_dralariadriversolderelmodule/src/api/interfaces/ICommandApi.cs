/*
 * Commands that lock, unlock or normal-lock a door by name, switch an output by name, grant access
 * at a door, or lock or unlock all doors at once; each reports an IApiResult.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

public interface ICommandApi : IDisposable
{
    Task<IApiResult> UnlockAllDoor(CancellationToken token);
    Task<IApiResult> LockAllDoor(CancellationToken token);
    Task<IApiResult> Lock(string doorName, CancellationToken token);
    Task<IApiResult> Unlock(string doorName, CancellationToken token);
    Task<IApiResult> NormalLock(string doorName, CancellationToken token);
    Task<IApiResult> NormalizeOutput(string outputName, CancellationToken token);
    Task<IApiResult> ActivateOutput(string outputName, CancellationToken token);
    Task<IApiResult> InitiateGrantAccess(string doorName, CancellationToken token);
}
