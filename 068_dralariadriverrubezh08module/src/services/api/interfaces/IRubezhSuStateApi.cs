using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

/// <summary>
/// API for interactions with Rubezh devices.
/// </summary>
public interface IRubezhSuStateApi
{
    /// <summary>
    /// Gets a device state specified by the<paramref name="id"/>.
    /// </summary>
    ValueTask<ApiResult<SuState>> GetSuState(CancellationToken token, HardwareId id);

    /// <summary>
    /// Gets device states that have been changed.
    /// </summary>
    ValueTask<ApiResult<IReadOnlyCollection<SuState>>> GetChangedSuStates(CancellationToken token);
}
