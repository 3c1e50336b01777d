using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

/// <summary>
/// API for interactions with Rubezh card holders.
/// </summary>
public interface IRubezhPersonApi
{
    /// <summary>
    /// Gets card holder by the number specified by <paramref name="number"/>.
    /// </summary>
    /// <param name="number">Number of corresponding card holder.</param>
    ValueTask<ApiResult<RubezhPerson>> GetPerson(CancellationToken token, ushort number);


    /// <summary>
    /// Gets all card holders that currently exist.
    /// </summary>
    IAsyncEnumerable<ApiResult<RubezhPerson>> GetPeople(CancellationToken token);


    /// <summary>
    /// Creates the specified card holders.
    /// </summary>
    ValueTask<ApiResult> CreatePerson(CancellationToken token, params RubezhPerson[] people);

    /// <summary>
    /// Updates the specified card holders.
    /// </summary>
    ValueTask<ApiResult> UpdatePerson(CancellationToken token, params RubezhPerson[] people);
    
    /// <summary>
    /// Deletes the specified card holders.
    /// </summary>
    ValueTask<ApiResult> DeletePerson(CancellationToken token, params ushort[] numbers);
    
    /// <summary>
    /// Deletes all card holders
    /// </summary>
    ValueTask<ApiResult> DeleteAllPeople(CancellationToken token);
    

    /// <summary>
    /// Get the state of the card holder specified by <paramref name="id"/>.
    /// </summary>
    ValueTask<ApiResult<UserState>> GetPersonState(CancellationToken token, ushort id);
    
    /// <summary>
    /// Get the states of the card holders specified by <paramref name="ids"/>.
    /// </summary>
    ValueTask<ApiResult<IReadOnlyCollection<UserState>>> GetPersonStates(CancellationToken token, params ushort[] ids);

    /// <summary>
    /// Gets the card holder states that have been changed.
    /// </summary>
    ValueTask<ApiResult<IReadOnlyCollection<UserState>>> GetChangedPersonStates(CancellationToken token);
}
