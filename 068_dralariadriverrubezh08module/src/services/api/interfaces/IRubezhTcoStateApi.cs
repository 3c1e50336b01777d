using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

/// <summary>
/// API for interactions with Rubezh discrete devices.
/// </summary>
public interface IRubezhTcoStateApi
{
    /// <summary>
    /// Gets discrete analog states specified by the <paramref name="ids"/>.
    /// </summary>
    ValueTask<ApiResult<IReadOnlyCollection<TcoAnalog>>>
        GetTcoAnalogStates(CancellationToken token, params TcoId[] ids);


    /// <summary>
    /// Gets discrete analog states that have been changed.
    /// </summary>
    ValueTask<ApiResult<IReadOnlyCollection<TcoAnalog>>> GetChangedTcoAnalogStates(CancellationToken token);


    /// <summary>
    /// Gets a discrete device state specified by the <paramref name="id"/>.
    /// </summary>
    ValueTask<ApiResult<TcoState>> GetTcoState(CancellationToken token, TcoId id);


    /// <summary>
    /// Gets discrete device states specified by the <paramref name="ids"/>.
    /// </summary>
    ValueTask<ApiResult<IReadOnlyCollection<TcoState>>> GetTcoStates(CancellationToken token, params TcoId[] ids);


    /// <summary>
    /// Gets discrete device states that have been changed.
    /// </summary>
    ValueTask<ApiResult<IReadOnlyCollection<TcoState>>> GetChangedTcoStates(CancellationToken token);
}
