using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

/// <summary>
/// API for interactions with Rubezh timezones.
/// </summary>
public interface IRubezhTimezoneApi
{
    /// <summary>
    /// Gets all timezones that currently exist.
    /// </summary>
    IAsyncEnumerable<ApiResult<RubezhTimezone>> GetTimezones(CancellationToken token);


    /// <summary>
    /// Creates the specified timezones.
    /// </summary>
    ValueTask<ApiResult> CreateTimezone(CancellationToken token, params RubezhTimezone[] timezones);

    /// <summary>
    /// Updates the specified timezones.
    /// </summary>
    ValueTask<ApiResult> UpdateTimezone(CancellationToken token, params RubezhTimezone[] timezones);

    /// <summary>
    /// Deletes the specified timezones.
    /// </summary>
    ValueTask<ApiResult> DeleteTimezone(CancellationToken token, params byte[] numbers);

    /// <summary>
    /// Deletes all timezones.
    /// </summary>
    ValueTask<ApiResult> DeleteAllTimezones(CancellationToken token);
}
