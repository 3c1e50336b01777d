/*
 * Exposes device events and states as two async sequences, each read with await foreach and each
 * given a cancellation token.
 */
using dralaria.driver.hikvision.acs.module.api.models;

namespace dralaria.driver.hikvision.acs.module.api.interfaces;

/// <summary>
/// Driver events
/// </summary>
internal interface IEventApi
{
    IAsyncEnumerable<ApiEvent> GetEvents(CancellationToken token);
    
    IAsyncEnumerable<ApiState> GetStates(CancellationToken token);
}
