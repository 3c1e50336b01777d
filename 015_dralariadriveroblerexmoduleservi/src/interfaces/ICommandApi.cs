/*
 * Declares asynchronous commands: two act on a single IDevice and five on an IPanel. Each returns
 * an ApiResult and accepts a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.oblerex.module.services.api.models;
using dralaria.driver.oblerex.module.interfaces;

namespace dralaria.driver.oblerex.module.services.api.interfaces;

public interface ICommandApi
{
    /// <summary>
    /// ValueTask lets an implementation return an already finished result without allocating a
    /// Task.
    /// </summary>
    ValueTask<ApiResult> OutputActivation(IDevice device, CancellationToken token);
    ValueTask<ApiResult> OutputPassivation(IDevice device, CancellationToken token);
    ValueTask<ApiResult> Reset(IPanel panel, CancellationToken token);
    ValueTask<ApiResult> SilenceBuzzer(IPanel panel, CancellationToken token);
    ValueTask<ApiResult> SendAlarm(IPanel panel, CancellationToken token);
    ValueTask<ApiResult> SilenceAlarm(IPanel panel, CancellationToken token);
    ValueTask<ApiResult> SendEvacuation(IPanel panel, CancellationToken token);
}
