/*
 * Wraps one shared SoldeRelContext with reads and writes for SoldeRel devices and their branches.
 * A single-slot semaphore lets only one call at a time touch the context. Each lookup returns a
 * `with {}` copy, so callers get an object the context does not track. Edits made to a copy reach
 * the store only through UpdateDevice or UpdateBranch, which look up the tracked row and save.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.solderel.module.services;

public class SoldeRelRepository : IIDCubeRepository
{
    private readonly ILogger _logger;
    private readonly SoldeRelContext _context;

    /// <summary>
    /// Created with one slot so at most one caller touches _context at a time; every method takes
    /// it before the first context call and releases it in finally.
    /// </summary>
    private readonly SemaphoreSlim _semaphore;

    public SoldeRelRepository(ILogger<SoldeRelRepository> logger, SoldeRelContext context)
    {
        _logger = logger;
        _context = context;
        _semaphore = new SemaphoreSlim(initialCount: 1, maxCount: 1);
    }

    public async ValueTask<SoldeRelDevice?> GetDevice(Guid id,
        CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "SoldeRel repository getting device {0}", id);

        await _semaphore.WaitAsync(token);
        SoldeRelDevice? device;
        try
        {
            // FindAsync looks up the primary key, so a missing id gives null rather than an
            // exception.
            device = await _context.SoldeRelDevices.FindAsync(keyValues: [id], cancellationToken: token);
        }
        finally
        {
            _semaphore.Release();
        }

        // The shallow copy is a new object outside the context's tracking, so changing it leaves
        // the stored row unchanged until UpdateDevice is called.
        return device is not null ? device with {} : null;
    }

    public async ValueTask<SoldeRelDevice?> GetDevice(Expression<Func<SoldeRelDevice, bool>> predicate,
        CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        SoldeRelDevice? device;
        try
        {
            // EF Core translates the predicate, so it must use only members and calls the provider
            // can turn into a query.
            device = await _context.SoldeRelDevices.FirstOrDefaultAsync(predicate: predicate, cancellationToken: token);
        }
        finally
        {
            _semaphore.Release();
        }

        if (device is not null)
        {
            _logger.LogDebug(Driver.LogId, "SoldeRel repository getting device {0}", device);
        }

        return device is not null ? device with {} : null;
    }

    public async ValueTask UpdateDevice(SoldeRelDevice device,
        CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "SoldeRel repository update device {0}", device);

        await _semaphore.WaitAsync(token);
        try
        {
            var existing = await _context.SoldeRelDevices
                .FindAsync(keyValues: [device.SoldeRelDeviceId], cancellationToken: token);
            // Upsert on SoldeRelDeviceId: an unknown key inserts and a known key overwrites.
            if (existing is null)
            {
                // A copy is added so the caller's instance does not become the tracked entity.
                await _context.AddAsync(entity: device with {}, cancellationToken: token);
            }
            else
            {
                // SetValues copies the matching property values from device onto the tracked row;
                // only the properties that differ are marked as changed for the save.
                _context.Entry(existing).CurrentValues.SetValues(device);
            }

            await _context.SaveChangesAsync(cancellationToken: token);
        }
        finally
        {
            _semaphore.Release();
        }
    }

    public async ValueTask<SoldeRelBranch?> GetBranch(Guid id,
        CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "SoldeRel repository getting device {0}", id);
        
        await _semaphore.WaitAsync(token);
        SoldeRelBranch? branch;
        try
        {
            branch = await _context.SoldeRelBranches.FindAsync(keyValues: [id], cancellationToken: token);
        }
        finally
        {
            _semaphore.Release();
        }

        return branch is not null ? branch with {} : null;
    }

    public async IAsyncEnumerable<SoldeRelBranch> GetDeviceBranches(SoldeRelDevice device,
        [EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "SoldeRel repository getting branches of device id {0}", device.SoldeRelDeviceId);

        await _semaphore.WaitAsync(token);
        // Built before the try block, so a cancelled WaitAsync leaves the semaphore untaken and
        // there is nothing to release.
        var branches = _context.SoldeRelBranches
            .Where(x => x.SoldeRelDevice != null && x.SoldeRelDevice.SoldeRelDeviceId == device.SoldeRelDeviceId);
        try
        {
            // Rows are read synchronously while the semaphore is held across each yield.
            foreach (var branch in branches)
            {
                yield return branch with {};
            }
        }
        finally
        {
            // Released once enumeration ends, stops early or fails; until then every other
            // repository call waits.
            _semaphore.Release();
        }
    }

    public async ValueTask<SoldeRelBranch?> GetBranch(Expression<Func<SoldeRelBranch, bool>> predicate,
        CancellationToken token)
    {
        await _semaphore.WaitAsync(token);
        SoldeRelBranch? branch;
        try
        {
            branch =
                await _context.SoldeRelBranches
                    .FirstOrDefaultAsync(predicate: predicate, cancellationToken: token);
        }
        finally
        {
            _semaphore.Release();
        }

        if (branch is not null)
        {
            _logger.LogDebug(Driver.LogId, "SoldeRel repository getting device {0}", branch);
        }
        
        return branch is not null ? branch with {} : null;
    }

    public async ValueTask UpdateBranch(SoldeRelBranch branch,
        CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "SoldeRel repository update device {0}", branch);

        await _semaphore.WaitAsync(token);
        try
        {
            var updateDevice = branch.SoldeRelDevice;
            // Both error paths return without saving; the finally block still releases the
            // semaphore.
            if (updateDevice is null)
            {
                _logger.LogError("SoldeRel repository update branch {0} is failed, device clone isn't pinned", branch);
                return;
            }

            var device = await _context.SoldeRelDevices.FindAsync(keyValues: [updateDevice.SoldeRelDeviceId], cancellationToken: token);
            if (device is null)
            {
                _logger.LogError("SoldeRel repository update branch {0} is failed, device isn't created", branch);
                return;
            }

            // A null collection is treated as empty, so the lookup below falls through to the
            // insert branch.
            device.SoldeRelBranches ??= [];
            var dbBranch = device.SoldeRelBranches.FirstOrDefault(x => x.SoldeRelBranchId == branch.SoldeRelBranchId);
            if (dbBranch is not null)
            {
                // For a branch that already exists, only LastId is copied across; other changed
                // fields on the incoming branch are not saved.
                dbBranch.LastId = branch.LastId;
            }
            else
            {
                // The copy's SoldeRelDevice is set to the tracked device, so the new row links to
                // the loaded device instead of the caller's copy.
                await _context.SoldeRelBranches.AddAsync(branch with {SoldeRelDevice = device}, cancellationToken: token);
            }
            await _context.SaveChangesAsync(cancellationToken: token);
        }
        finally
        {
            _semaphore.Release();
        }
    }
}
