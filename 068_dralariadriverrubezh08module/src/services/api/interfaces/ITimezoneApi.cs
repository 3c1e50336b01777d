using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

/// <summary>
/// Provides methods for managing timezones in Rubicon devices.
/// </summary>
public interface ITimezoneApi
{
    /// <summary>
    /// Creates a new timezone on the Rubicon device.
    /// </summary>
    ValueTask<ApiResult> Create(CancellationToken token, Timezone timezone);


    /// <summary>
    /// Creates multiple timezones on the Rubicon device.
    /// </summary>
    IAsyncEnumerable<ApiResult> Create(CancellationToken token, params Timezone[] timezones);


    /// <summary>
    /// Updates an existing timezone on the Rubicon device.
    /// </summary>
    ValueTask<ApiResult> Update(CancellationToken token, Timezone timezone);


    /// <summary>
    /// Updates multiple existing timezones on the Rubicon device.
    /// </summary>
    IAsyncEnumerable<ApiResult> Update(CancellationToken token, params Timezone[] timezones);


    /// <summary>
    /// Deletes a timezone from the Rubicon device by its identifier.
    /// </summary>
    ValueTask<ApiResult> Delete(CancellationToken token, string uid);


    /// <summary>
    /// Deletes multiple timezones from the Rubicon device by their identifiers.
    /// </summary>
    IAsyncEnumerable<ApiResult> Delete(CancellationToken token, params string[] uids);


    /// <summary>
    /// Retrieves all timezones from the Rubicon device.
    /// </summary>
    IAsyncEnumerable<ApiResult<Timezone>> GetAll(CancellationToken token);


    /// <summary>
    /// Deletes all timezones from the Rubicon device.
    /// </summary>
    ValueTask<ApiResult> DeleteAll(CancellationToken token);
}
