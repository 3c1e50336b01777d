/*
 * Command contract for acting on a Perco device. It opens and closes passages by address and
 * direction, activates and normalizes by byte address, and changes reader or executor modes. It
 * also arms and disarms zones, and handles or raises alarms. Each call returns a task of ApiResult
 * whose IsOK and ErrorCode carry the outcome.
 */
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.interfaces.resource;

namespace dralaria.driver.perco.module.api.interfaces;

public interface ICommandApi : IPartialApi {
    Task<ApiResult> Open(int address, int direction, byte time, string openType, CancellationToken token);
    Task<ApiResult> Close(int address, int direction, CancellationToken token);
    Task<ApiResult> Activate(byte address, int time, CancellationToken token);
    Task<ApiResult> Normalize(byte address, int time, CancellationToken token);
    Task<ApiResult> ChangeMode(IReader reader, byte newMode, CancellationToken token);
    /// <summary>
    /// This AccessMode resolves to the byte-backed enum in the parent namespace. The int-backed one
    /// in the model namespace is not imported in this file.
    /// </summary>
    Task<ApiResult> ChangeMode(IExecutorConfig executor, int Direction, AccessMode newMode, CancellationToken token);
    Task<ApiResult> Arm(IZone zone, CancellationToken token);
    Task<ApiResult> Disarm(IZone zone, CancellationToken token);

    Task<ApiResult> HandleAlarm(IExecutorConfig executor, CancellationToken token);
    Task<ApiResult> HandleAlarm(IZone zone, CancellationToken token);
    Task<ApiResult> RaiseAlarm(IExecutorConfig executor, CancellationToken token);
}
