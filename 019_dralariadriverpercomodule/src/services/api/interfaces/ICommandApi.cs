/*
 * Sends commands to a device: open, close or change the AccessMode of a reader, activate or
 * normalize an IO, and raise or handle an alarm on an executor. Each command is async and returns
 * an ApiResult.
 */
using dralaria.driver.perco.module.services.api.models;

namespace dralaria.driver.perco.module.services.api.interfaces;

public interface ICommandApi : IPartialApi
{

    /// <summary>
    /// Open alone takes an openType string alongside the reader parameters.
    /// </summary>
    Task<ApiResult> Open(CommandReaderParameters parameters, string openType, CancellationToken token);
    Task<ApiResult> Close(CommandReaderParameters parameters, CancellationToken token);
    Task<ApiResult> ChangeMode(CommandReaderParameters parameters, AccessMode newMode, CancellationToken token);
    Task<ApiResult> Activate(CommandIOParameters parameters, CancellationToken token);
    Task<ApiResult> Normalize(CommandIOParameters parameters, CancellationToken token);
    Task<ApiResult> HandleAlarm(CommandExecParameters parameters, CancellationToken token);
    Task<ApiResult> RaiseAlarm(CommandExecParameters parameters, CancellationToken token);
}
