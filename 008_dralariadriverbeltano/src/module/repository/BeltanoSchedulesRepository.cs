/*
 * Stores the mapping from local timezone uids to Beltano schedule ids and looks it up. Each call
 * works on a fresh context from the shared factory.
 */
using dralaria.driver.beltano.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.beltano.module.repository;

public class BeltanoSchedulesRepository
{
    private readonly ILogger<BeltanoSchedulesRepository> _logger;
    
    private readonly IDbContextFactory<BeltanoContext> _contextFactory;

    public BeltanoSchedulesRepository(ILogger<BeltanoSchedulesRepository> logger, IDbContextFactory<BeltanoContext> contextFactory)
    {
        _logger = logger;
        _contextFactory = contextFactory;
    }

    /// <summary>
    /// Inserts a new row each time. Storing the same Beltano id twice fails on save, while one
    /// timezone uid can end up mapped to several Beltano ids.
    /// </summary>
    public async Task AddBeltanoSchedule(BeltanoId beltanoId, string timezoneUid, CancellationToken token)
    {
        var context = await _contextFactory.CreateDbContextAsync(token);

        var entity = new BeltanoTimezoneEntity
        {
            TimezoneUid = timezoneUid,
            StringBeltanoId = beltanoId.ToString()
        };

        await context.Timezones.AddAsync(entity);
        await context.SaveChangesAsync(token);
    }

    public async Task<BeltanoId?> FindBeltanoScheduleId(string timezoneUid, CancellationToken token)
    {
        var context = await _contextFactory.CreateDbContextAsync();

        var timezoneEntity = await context.Timezones
            .FirstOrDefaultAsync(s=> s.TimezoneUid == timezoneUid, token);

        // Returns the first matching row as a BeltanoId, or null when the timezone has no mapping.
        return timezoneEntity is null ? null : new BeltanoId(timezoneEntity.StringBeltanoId);
    }
    
    public async Task DeleteAll(CancellationToken token)
    {
        var context = await _contextFactory.CreateDbContextAsync();
        
        // The bulk delete runs in the database directly, so the save after it has nothing tracked
        // to write.
        await context.Timezones.ExecuteDeleteAsync(token);
        await context.SaveChangesAsync(token);
    }
    
}
