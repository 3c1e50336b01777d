/*
 * Persists unit state lists and per-root event cursors, opening a short-lived context from the
 * factory for every call. All four operations take the same one-slot semaphore, so calls on one
 * instance run one at a time. Because the repository is registered as transient, each resolved
 * instance has its own semaphore. Reads return an empty array or zero for missing rows, and
 * updates insert a row when none exists.
 */
using dralaria.lib.driver.utility;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.trezor2.module.services.repository
{
    public class Trezor2Repository : ITrezor2Repository
    {
        private readonly ILogger _logger;
        private readonly IDbContextFactory<Trezor2Context> _factory;
        private readonly SemaphoreSlim _slim = new(1, 1);

        public Trezor2Repository(ILogger<Trezor2Repository> logger, IDbContextFactory<Trezor2Context> factory)
        {
            _logger = logger;
            _factory = factory;
        }

        public async ValueTask<string[]> GetStates(string unitId, CancellationToken token)
        {
            await _slim.WaitAsync(token);
            // Pairs the wait with a release tied to this using scope. A cancelled WaitAsync throws
            // before this line and takes no slot.
            using var def = Defer.Make(() => _slim.Release());

            _logger.LogTrace(Consts.LOG_ID, "Repository GetStates {UnitId}", unitId);

            using var context = _factory.CreateDbContext();

            var existingDevice = await context.Trezor2Devices.FirstOrDefaultAsync(x => x.Id == unitId, token);
            // A missing row, a null States column or a stored JSON null all yield an empty array.
            return existingDevice?.States is not null
                ? JsonSerializer.Deserialize<string[]>(existingDevice.States) ?? []
                : [];
        }

        public async ValueTask UpdateStates(string unitId, string[] states, CancellationToken token)
        {
            await _slim.WaitAsync(token);
            using var def = Defer.Make(() => _slim.Release());

            _logger.LogTrace(Consts.LOG_ID, "Repository UpdateStates {UnitId}", unitId);

            using var context = _factory.CreateDbContext();
            var existing = await context.Trezor2Devices.FirstOrDefaultAsync(x => x.Id == unitId, token);
            // The whole array replaces the stored value; an empty array is stored as "[]" and
            // reads back empty.
            var json = JsonSerializer.Serialize(states);
            if (existing is not null)
            {
                existing.States = json;
            }
            else
            {
                // When there is no row yet, a new element is added, so the first update inserts
                // and later updates overwrite.
                await context.Trezor2Devices.AddAsync(new Trezor2Element(unitId) { States = json }, token);
            }
            await context.SaveChangesAsync(token);
        }

        public async ValueTask<long> GetLastEventId(string rootUid, CancellationToken token)
        {
            await _slim.WaitAsync(token);
            using var def = Defer.Make(() => _slim.Release());

            _logger.LogTrace(Consts.LOG_ID, "Repository GetLastEventId {RootUid}", rootUid);

            using var context = _factory.CreateDbContext();
            var cursor = await context.Trezor2EventCursors.FirstOrDefaultAsync(x => x.RootUid == rootUid, token);
            // A root with no cursor row reads as 0.
            return cursor?.LastEventId ?? 0;
        }

        public async ValueTask UpdateLastEventId(string rootUid, long lastEventId, CancellationToken token)
        {
            await _slim.WaitAsync(token);
            using var def = Defer.Make(() => _slim.Release());

            _logger.LogTrace(Consts.LOG_ID, "Repository UpdateLastEventId {RootUid} {LastEventId}", rootUid, lastEventId);

            using var context = _factory.CreateDbContext();
            var existing = await context.Trezor2EventCursors.FirstOrDefaultAsync(x => x.RootUid == rootUid, token);
            if (existing is not null)
            {
                // The stored id is overwritten as given, so a lower id moves the cursor back.
                existing.LastEventId = lastEventId;
            }
            else
            {
                await context.Trezor2EventCursors.AddAsync(new Trezor2EventCursor(rootUid) { LastEventId = lastEventId }, token);
            }
            await context.SaveChangesAsync(token);
        }
    }
}
