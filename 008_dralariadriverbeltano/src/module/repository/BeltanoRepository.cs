/*
 * Gives one entry point to the schedule and person mapping stores and to schema migration. Both
 * sub-repositories share the same context factory and so the same database.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.beltano.module.repository;

public class BeltanoRepository : IBeltanoRepository
{
    private readonly ILoggerFactory _loggerFactory;
    
    private readonly IDbContextFactory<BeltanoContext> _contextFactory;

    #region Sub-repositories
    
    private readonly BeltanoSchedulesRepository _schedulesRepository;

    public BeltanoSchedulesRepository SchedulesRepository => _schedulesRepository;

    private readonly BeltanoPersonsRepository _personsRepository;
    
    public BeltanoPersonsRepository PersonsRepository => _personsRepository;
    
    #endregion

    public BeltanoRepository(ILoggerFactory loggerFactory, IDbContextFactory<BeltanoContext> contextFactory)
    {
        _loggerFactory = loggerFactory;
        _contextFactory = contextFactory;
        
        // The sub-repositories are built here with their own typed loggers rather than being
        // injected.
        _schedulesRepository = new BeltanoSchedulesRepository(loggerFactory.CreateLogger<BeltanoSchedulesRepository>(), contextFactory);
        _personsRepository = new BeltanoPersonsRepository(loggerFactory.CreateLogger<BeltanoPersonsRepository>(), contextFactory);
    }
    
    /// <summary>
    /// Clears schedules first, then persons. If the schedule delete throws, the person rows are
    /// left untouched.
    /// </summary>
    public async Task DeleteAll(CancellationToken token)
    {
        await _schedulesRepository.DeleteAll(token);
        await _personsRepository.DeleteAll(token);
    }

    /// <summary>
    /// Returns true once migrations are applied. A failure surfaces as an exception rather than
    /// false, and the context is disposed in either case.
    /// </summary>
    public async Task<bool> Migrate(CancellationToken token)
    {
        var context = _contextFactory.CreateDbContext();
        
        try
        {
            await context.Database.MigrateAsync(token);
            return true;
        }
        finally
        {
            context?.Dispose();
        }
    }
}
