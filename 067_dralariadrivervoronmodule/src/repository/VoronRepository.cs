/*
 * Keeps, per zone uid, a comma-separated list of alarm numbers already handled, taking a new
 * context from the factory for each call. An update appends a number once, a clear deletes the
 * zone's record, and a read returns a copy of it. DriverExtensions clears the record on event -1
 * or 0, and while a zone is in alarm it unsets the listed states.
 */
using System.Linq;
using dralaria.driver.voron.module.api.models;
using dralaria.driver.voron.module.consts;
using dralaria.driver.voron.module.repository.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.voron.module.repository;

internal class VoronRepository : IVoronRepository
{
    private readonly ILogger _logger;
    private readonly IDbContextFactory<VoronContext> _contextFactory;

    public VoronRepository(ILogger<VoronRepository> logger, IDbContextFactory<VoronContext> contextFactory)
    {
        _logger = logger;
        _contextFactory = contextFactory;
    }

    private VoronContext getContext() => _contextFactory.CreateDbContext();

    public async ValueTask UpdateHandledZoneAlarms(string zoneUid, int alarmId, CancellationToken token)
    {
        var context = getContext();

        // alarmId 0 stages nothing, and the save that follows runs with no pending changes.
        if (alarmId != 0)
        {
            var historyZoneAlarms = await getHandledZoneAlarms(zoneUid, context, token);

            if (historyZoneAlarms == null)
                await context.AddAsync
                (
                    new HandledZoneAlarm(zoneUid) { HandledStates = alarmId.ToString() },
                    token
                );
            else
            {
                if (string.IsNullOrWhiteSpace(historyZoneAlarms.HandledStates))
                {
                    historyZoneAlarms.HandledStates = alarmId.ToString();
                }
                else
                {
                    // For example, stored "1,3" with alarmId 3 stays "1,3", while alarmId 2 gives
                    // "1,3,2". Matching is on exact text, and empty entries are dropped when the
                    // list is rebuilt.
                    var handlerdList = historyZoneAlarms.HandledStates.Split(',', StringSplitOptions.RemoveEmptyEntries);
                    if (!handlerdList.Contains(alarmId.ToString()))
                        historyZoneAlarms.HandledStates = string.Join(",", handlerdList.Append(alarmId.ToString()));
                }
                
                context.Update(historyZoneAlarms);
            }
        }

        await context.SaveChangesAsync(token);
    }

    public async ValueTask ClearZoneAlarms(string zoneUid, CancellationToken token)
    {
        _logger.LogDebug(Constants.LogID, "Voron repository remove zone {0} alarms", zoneUid);
        
        var context = getContext();
        var historyZoneAlarms = await getHandledZoneAlarms(zoneUid, context, token);
        if (historyZoneAlarms != null)
        {
            context.HandledZoneAlarms.Remove(historyZoneAlarms);
            await context.SaveChangesAsync(token);
        }
    }

    public async ValueTask<HandledZoneAlarm?> GetHandledZoneAlarm(string zoneUid, CancellationToken token)
    {
        var context = getContext();
        var handledZoneAlarm = await getHandledZoneAlarms(zoneUid, context, token);
        // with { } builds a new record instance, so the caller does not get the entity tracked by
        // this context.
        return handledZoneAlarm == null ? null : handledZoneAlarm with { };
    }

    /// <summary>
    /// ZoneUid is the key, so at most one record matches.
    /// </summary>
    private async ValueTask<HandledZoneAlarm?> getHandledZoneAlarms(string zoneUid, VoronContext context, CancellationToken token) =>
        await context.HandledZoneAlarms.FirstOrDefaultAsync(x => x.ZoneUid == zoneUid, token);
}
