/*
 * Status queries for one branch id, each returning INode sequences for its doors, its controllers,
 * or its inputs and outputs.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

using dralaria.driver.solderel.module.interfaces;

public interface IStateApi : IDisposable
{
    Task<IApiResult<IEnumerable<INode>>> GetDoorStatus(int branchId, CancellationToken token);
    Task<IApiResult<IEnumerable<INode>>> GetControllerStatus(int branchId, CancellationToken token);
    Task<IApiResult<IEnumerable<INode>>> GetIOStatus(int branchId, CancellationToken token);
}
