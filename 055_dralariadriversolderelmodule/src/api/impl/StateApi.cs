/*
 * Turns branch status queries into INode sequences. Each method wraps the branch id in an <ID>
 * element, calls the matching web service method, and maps every returned record through a
 * node-building extension. On success the mapped sequence is returned. On failure an empty array
 * is returned, with the failed result passed along so its error details reach the caller.
 */
namespace dralaria.driver.solderel.module.api.impl;

using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.interfaces;
using dralaria.driver.solderel.module.utils;
using Microsoft.Extensions.Logging;

public sealed class StateApi : BaseApi, IStateApi
{
    public StateApi(IWebServiceApi api, ILogger logger) : base(api, logger)
    {
    }

    public async Task<IApiResult<IEnumerable<INode>>> GetDoorStatus(int branchId, CancellationToken token)
    {
        var result = await Api.GetDoorStatusAsync($"<ID>{branchId}</ID>", token);
        // Select is lazy, so the door nodes are built only when the caller enumerates Result, not
        // inside this method.
        return result.Success ? new ApiResult<IEnumerable<INode>>(result.Result.Select(x => x.GetDoorNode(Array.Empty<INode>()))) : new ApiResult<IEnumerable<INode>>(Array.Empty<INode>(), result);
    }

    public async Task<IApiResult<IEnumerable<INode>>> GetControllerStatus(int branchId, CancellationToken token)
    {
        var result = await Api.GetControllerStatusMultiBranchAsync($"<ID>{branchId}</ID>", token);
        return result.Success ? new ApiResult<IEnumerable<INode>>(result.Result.Select(x => x.GetControllerNode())) : new ApiResult<IEnumerable<INode>>(Array.Empty<INode>(), result);
    }

    public async Task<IApiResult<IEnumerable<INode>>> GetIOStatus(int branchId, CancellationToken token)
    {
        var result = await Api.GetInputOutputStatusAsync($"<ID>{branchId}</ID>", token);
        // Each IO status record yields two nodes, output first and then input, so three records
        // give six nodes.
        return result.Success ? new ApiResult<IEnumerable<INode>>(result.Result.SelectMany(x => new[] { x.GetOutputNode(), x.GetInputNode() })) : new ApiResult<IEnumerable<INode>>(Array.Empty<INode>(), result);
    }
    
    public void Dispose() { }
}
