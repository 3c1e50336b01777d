/*
 * Async store that keeps a unit's state-name array keyed by unit id, and the last event id as a
 * long keyed by root uid.
 */
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.trezor2.module.services.repository
{
    public interface ITrezor2Repository
    {
        ValueTask<string[]> GetStates(string unitId, CancellationToken token);
        ValueTask UpdateStates(string unitId, string[] states, CancellationToken token);
        ValueTask<long> GetLastEventId(string rootUid, CancellationToken token);
        ValueTask UpdateLastEventId(string rootUid, long lastEventId, CancellationToken token);
    }
}
