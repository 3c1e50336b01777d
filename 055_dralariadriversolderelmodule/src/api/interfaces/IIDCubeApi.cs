/*
 * Entry point to the service. Connect streams boolean results for the given settings, and
 * CreateDevice takes the same settings. The Get methods hand out the specialised disposable APIs.
 * Only the command API is tied to a specific BranchUnit.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.units;

public interface IIDCubeApi : IDisposable
{
    IAsyncEnumerable<bool> Connect(ConnectionSettings settings, CancellationToken token);
    Task CreateDevice(ConnectionSettings settings, CancellationToken token);
    IEventApi GetEventApi(CancellationToken token);
    IStateApi GetStateApi(CancellationToken token);
    ICommandApi GetCommandApi(BranchUnit branch, CancellationToken token);
    IGrubberApi GetGrubberApi(CancellationToken token);
    IMonitoringApi GetMonitoringApi(CancellationToken token);
    IEmployeeApi GetEmployeeApi(CancellationToken token);
    IKeyApi GetKeyApi(CancellationToken token);
    IAccessLevelApi GetAccessLevelApi(CancellationToken token);
}
