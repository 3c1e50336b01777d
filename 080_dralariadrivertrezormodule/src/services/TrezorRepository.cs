/*
 * Stores each Trezor device's list of state names as JSON text, one row per id, and creates a
 * fresh EF Core context for each call. Every public method first waits on one shared semaphore
 * with a count of one, so calls on the same repository instance run one at a time, and the release
 * is tied to the end of the method. Reads turn the JSON back into a string array and return an
 * empty array when the row, the column or the parsed value is missing. Writes either add a row or
 * rewrite the column.
 */
using System.Collections;
using System.Text.Json;
using dralaria.driver.trezor.module.models;
using dralaria.driver.trezor.module.service;
using dralaria.lib.driver.utility;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.trezor.module.services;

public interface ITrezorRepository
{
    ValueTask<string[]> GetStates(string id, CancellationToken token);
    ValueTask UpdateStates(string id, string[] states, CancellationToken token);
    ValueTask<bool> CreateState(string id, string[] states, CancellationToken token);
    ValueTask RemoveDevice(string id, CancellationToken token);
    ValueTask AddDevice(string id, CancellationToken token);
    Task<(string, string[])[]> GetDevices(CancellationToken token);
}

public class TrezorRepository : ITrezorRepository
{
    private readonly ILogger _logger;
    /// <summary>
    /// Allows a single holder at a time and is shared by all six methods, so their database work
    /// does not overlap within this instance.
    /// </summary>
    private readonly SemaphoreSlim _slim;
    private readonly IDbContextFactory<TrezorContext> _factory;

    public TrezorRepository(ILogger<TrezorRepository> logger, IDbContextFactory<TrezorContext> factory)
    {
        _logger = logger;
        _factory = factory;
        _slim = new SemaphoreSlim(1, 1);
    }
    
    public async ValueTask AddDevice(string id, CancellationToken token)
    {
        // If cancellation happens during the wait, an exception is thrown before the semaphore is
        // taken, so the deferred release below is set up only after a successful wait.
        await _slim.WaitAsync(token);
        using var _ = Defer.Make(() => _slim.Release());

        _logger.LogTrace(DriverConstants.LogID, "Trezor repository AddDevice {id}", id);
        
        await using var context = _factory.CreateDbContext();
        // Adding is idempotent: an existing id is left untouched, including its stored states, and
        // a new row starts with the JSON array ["ARM"].
        if (!context.TrezorDevices.Any(x => x.Id == id))
        {
            await context.TrezorDevices.AddAsync(new TrezorElement(id)
            {
                States = JsonSerializer.Serialize(new[] { "ARM" })
            }, token);
            await context.SaveChangesAsync(token);    
        }
    }

    /// <summary>
    /// Return all devices
    /// </summary>
    public async Task<(string, string[])[]> GetDevices(CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var _ = Defer.Make(() => _slim.Release());

        _logger.LogTrace(DriverConstants.LogID, "Trezor repository GetDevices()");
        
        await using var context = _factory.CreateDbContext();
        IEnumerable<(string, string[])> devices = [];
        foreach (var element in context.TrezorDevices)
        {
            string[] jsonArray = [];
            if (element.States is not null)
            {
                // A stored JSON null deserializes to null and is replaced by an empty array; a row
                // whose column is null also yields an empty array.
                jsonArray = JsonSerializer.Deserialize<string[]>(element.States) ?? Array.Empty<string>();
            }
          
            devices = devices.Append((element.Id, jsonArray));
        }
        
        return devices.ToArray();
    }

    public async ValueTask RemoveDevice(string id, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var _ = Defer.Make(() => _slim.Release());

        _logger.LogTrace(DriverConstants.LogID, "Trezor repository RemoveDevice {id}", id);
        
        await using var context = _factory.CreateDbContext();
        var element = context.TrezorDevices.FirstOrDefault(x => x.Id == id);
        // A missing id is not an error; SaveChangesAsync then runs with nothing to write.
        if (element != null)
        {
            context.TrezorDevices.Remove(element);
        }

        await context.SaveChangesAsync(token);    
    }

    public async ValueTask<string[]> GetStates(string id, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var _ = Defer.Make(() => _slim.Release());

        _logger.LogTrace(DriverConstants.LogID, "Trezor repository GetStates {id}", id);
        
        await using var context = _factory.CreateDbContext();
        var element = context.TrezorDevices.FirstOrDefault(x => x.Id == id);
        // Returns the parsed list only when the row exists and its column is set; otherwise the
        // result is an empty array.
        if (element is { States: not null })
        {
            return JsonSerializer.Deserialize<string[]>(element.States) ?? Array.Empty<string>();    
        }

        return [];
    }

    public async ValueTask UpdateStates(string id, string[] states, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var _ = Defer.Make(() => _slim.Release());
        
        _logger.LogTrace(DriverConstants.LogID, "Trezor repository UpdateStates {id}", id);
        
        await using var context = _factory.CreateDbContext();
        var element = context.TrezorDevices.FirstOrDefault(x => x.Id == id);
        // Acts as an upsert: for example, states ["ARM","DISARM"] become the text
        // ["ARM","DISARM"], which either overwrites an existing row's column or goes into a new
        // row with that id.
        var jsonArray = JsonSerializer.Serialize(states);
        if (element is not null)
        {
            element.States = jsonArray;
        }
        else
        {
            await context.TrezorDevices.AddAsync(new TrezorElement(id){States = jsonArray}, token);
        }
        await context.SaveChangesAsync(token);
    }

    public async ValueTask<bool> CreateState(string id, string[] states, CancellationToken token)
    {
        await _slim.WaitAsync(token);
        using var _ = Defer.Make(() => _slim.Release());
        
        _logger.LogTrace(DriverConstants.LogID, "Trezor repository CreateState {id}", id);
        
        await using var context = _factory.CreateDbContext();
        var element = context.TrezorDevices.FirstOrDefault(x => x.Id == id);
        var jsonArray = JsonSerializer.Serialize(states);
        if (element is not null)
        {
            // Fills only a column that is still null. A row that already holds states is left as
            // it is and false is returned, while a missing row is created and true is returned.
            if (element.States is not null) return false;
            element.States = jsonArray;
            await context.SaveChangesAsync();
            return true;
        }
        
        await context.TrezorDevices.AddAsync(new TrezorElement(id){States = jsonArray});
        await context.SaveChangesAsync();
        return true;
    }
}
