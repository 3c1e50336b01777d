/*
 * Stores one state string per device id in the database, through a context factory. Both methods
 * take the single-slot semaphore before touching the database, and a Defer releases it when the
 * method exits. Calls on the same instance therefore run one at a time. Updating inserts a row for
 * an unknown id and overwrites States otherwise, while reading throws when the row is absent.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.sollavex.module.api;
using dralaria.driver.sollavex.module.consts;
using dralaria.driver.sollavex.module.service;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.sollavex.service;

public class SollavexRepository : IGlobalRepository, IDisposable
{
    private readonly ILogger _logger;
    private readonly IDbContextFactory<SollavexContext> _factory;
    /// <summary>
    /// Each read of this property creates a new context, so two reads give two separate contexts.
    /// </summary>
    private SollavexContext _context => _factory.CreateDbContext();
    
    private readonly SemaphoreSlim _semaphore = new (1, 1);
    
    
    public SollavexRepository(
        ILogger<SollavexRepository> logger, 
        IDbContextFactory<SollavexContext> factory)
    {
        _logger = logger;
        _factory = factory;
    }

    public async ValueTask UpdateSollavexStates(string id, string states, CancellationToken token)
    {
        _logger.LogDebug(SollavexConsts.ALDABEX_LOG_ID, "Creating Sollavex server {0}", id);
        
        await _semaphore.WaitAsync(token);
        // This is declared after WaitAsync, so the release only runs once the slot was taken. If
        // the wait is cancelled, nothing is released.
        using var deferred = new Defer(() => _semaphore.Release());

        // The property is read once so that the lookup, the add or change, and SaveChangesAsync
        // all work on the same tracked context.
        var context = _context;
        var serverInfo = await context.SollavexSensors.FindAsync([id], token);

        if (serverInfo is null)
        {
            var newInfo = new SollavexDB()
            {
                SollavexDeviceId = id,
                States = states
                
            };
            await context.SollavexSensors.AddAsync(newInfo, token);
        }
        else
        {
            serverInfo.States = states;
        }

        await context.SaveChangesAsync(token);
    }
    public async ValueTask<string> GetSollavexStates(string id, CancellationToken token)
    {
        _logger.LogTrace(SollavexConsts.ALDABEX_LOG_ID, "Get Sollavex states {0}", id);
        
        
        await _semaphore.WaitAsync(token);
        using var deferred = new Defer(() => _semaphore.Release());

        var serverInfo = await _context.SollavexSensors.FindAsync([id], token);

        // An unknown id ends in an exception rather than a null result.
        if(serverInfo is null)
            throw new NullReferenceException("Server isn't created");
        return serverInfo.States;
    }

    public void Dispose()
    {
        _semaphore.Dispose();
    }

    #region [Helper class]
    
    /// <summary>
    /// Супер класс для того чтобы дэлигаты с освобождением ресурсов, как block в C# вызывали метод dispose 
    /// </summary>
    private record struct Defer(Action Act) : IDisposable
    {
        /// <summary>
        /// Runs the stored delegate, which lets a using declaration run any action when its scope
        /// exits.
        /// </summary>
        public void Dispose()
        {
            Act();
        }
    }
        
    #endregion
}
