/*
 * Keeps a list of state strings for each device in a database table through Entity Framework Core,
 * stored as JSON array text in the States column. The constructor sets up the database before any
 * query runs: it creates the database, executes a SQL script, then applies migrations. Rows are
 * matched by Id, and each write method saves its change before returning.
 */
using dralaria.driver.trezor.module.models;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;

namespace dralaria.driver.velvivik.module.service;

public class TrezorContext : DbContext
{
    public DbSet<TrezorElement> TrezorDevices { get; }
    public TrezorContext(DbContextOptions<TrezorContext> options) : base(options)
    {
        Database.EnsureCreated();
        // The script path is built from the application base directory. A missing file makes
        // ReadAllText throw, so construction fails.
        string jText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.trezor.sql"));
        Database.ExecuteSqlRaw(jText);
        // The property has only a getter, so it is set once here.
        TrezorDevices = Set<TrezorElement>();
        Database.Migrate();
    }
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<TrezorElement>(entity =>
        {
            entity.HasKey(p => p.Id);
        });
        base.OnModelCreating(modelBuilder);
    }
    /// <summary>
    /// Returns an empty array when there is no row, when States is null, or when the JSON is the
    /// literal null.
    /// </summary>
    internal string[] GetStates(string id)
    {
        var r = TrezorDevices.FirstOrDefault(x => x.Id == id);
        if(r != null)
        {
            if(r.States != null)
            {
                var st = JsonSerializer.Deserialize<string[]>(r.States);
                return st ?? Array.Empty<string>();
            }
        }
        return Array.Empty<string>();
    }
    /// <summary>
    /// Replaces an existing list, or inserts a new row when the Id is unknown.
    /// </summary>
    internal void UpdateStates(string id, string[] states)
    {
        var r = TrezorDevices.FirstOrDefault(x => x.Id == id);
        string json = JsonSerializer.Serialize(states);
        if (r != null)
        {            
            r.States = json;
        }
        else
        {
            TrezorDevices.Add(new TrezorElement(id) { States = json });
        }
        SaveChanges();
    }
    /// <summary>
    /// Writes only when there is no row or its States is null; otherwise returns false and changes
    /// nothing.
    /// </summary>
    internal bool CreateState(string id, string[] states)
    {
        var r = TrezorDevices.FirstOrDefault(x => x.Id == id);
        string json = JsonSerializer.Serialize(states);
        if (r != null)
        {
            if(r.States == null)
            {
                r.States = json;
                SaveChanges();
                return true;
            }
            return false;
        }
        else
        {
            TrezorDevices.Add(new TrezorElement(id) { States = json});            
        }
        SaveChanges();
        return true;
    }
    internal void RemoveDevice(string id)
    {
        var r = TrezorDevices.FirstOrDefault(p => p.Id == id);
        if (r != null)
        {
            TrezorDevices.Remove(r);
        }
        SaveChanges();
    }
    internal void AddDevice(string id)
    {
        if(!TrezorDevices.Any(x => x.Id == id))
        {
            TrezorDevices.Add(new TrezorElement(id));
            SaveChanges();
        }
    }
    /// <summary>
    /// Lazy iterator: the query runs while the caller enumerates, so the context must stay
    /// undisposed until enumeration ends.
    /// </summary>
    internal IEnumerable<(string, string[])> GetDevices()
    {
        foreach(var r in TrezorDevices)
        {
            string[] arr = Array.Empty<string>();
            if(r.States != null)
            {
                arr = JsonSerializer.Deserialize<string[]>(r.States) ?? Array.Empty<string>();
            }
            yield return (r.Id, arr);
        }
    }
}
