/*
 * Keeps, per controller, the ids the controller gave to people, access levels and terminals, plus
 * event ids keyed by uid. Reads go through query and writes through change, each on its own
 * context that is disposed when the call ends, so no tracked entity outlives a call. Writes of
 * people and levels look a row up by uid and controller, then either copy the new ids onto it or
 * add a copy of the given record. Terminals are instead written with one SQL statement.
 */
using System.Linq.Expressions;
using dralaria.driver.ixdalin.module.interfaces;
using dralaria.driver.ixdalin.module.models;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.ixdalin.module.services;

/// <summary>
/// The driver's tables in the SQLite database; every call builds its own context from the factory.
/// People and access levels are kept one per uid and controller.
/// </summary>
internal class IxdalinRepository(IDbContextFactory<IxdalinContext> contextFactory) : IIxdalinRepository
{
    /// <summary>
    /// The token reaches only the read, not the context creation. The context is disposed once the
    /// read finishes, so read must not hand back anything still tied to it.
    /// </summary>
    private async ValueTask<T> query<T>(Func<IxdalinContext, Task<T>> read)
    {
        await using var context = await contextFactory.CreateDbContextAsync();
        return await read(context);
    }

    /// <summary>
    /// write runs synchronously on a fresh context, and everything it added, changed or removed is
    /// saved in one SaveChangesAsync call. An exception from write skips the save.
    /// </summary>
    private async ValueTask change(Action<IxdalinContext> write, CancellationToken token)
    {
        await using var context = await contextFactory.CreateDbContextAsync(token);
        write(context);
        await context.SaveChangesAsync(token);
    }

    public ValueTask UpdateEvent(IxdalinDBEvent ixdalinEvent, CancellationToken token) =>
        change(c =>
        {
            // Find looks the row up by primary key. A new record is added as a copy, so the
            // caller's object is not tracked; a stored one takes only the new EventId.
            var stored = c.IxdalinEvents.Find(ixdalinEvent.Uid);
            if (stored == null) c.IxdalinEvents.Add(ixdalinEvent with { });
            else stored.EventId = ixdalinEvent.EventId;
        }, token);

    /// <summary>
    /// The ! only silences the nullable check; a missing uid still gives null.
    /// </summary>
    public ValueTask<IxdalinDBEvent> GetEvent(string uid, CancellationToken token) =>
        query(c => c.IxdalinEvents.AsNoTracking().FirstOrDefaultAsync(e => e.Uid == uid, token))!;

    /// <summary>
    /// Ordered by the controller's device id, so the list comes back in a stable order.
    /// </summary>
    public ValueTask<List<IxdalinDBDevice>> GetAllDevices(string device, CancellationToken token) =>
        query(c => c.IxdalinDevicesEx.AsNoTracking().Where(d => d.Device == device).OrderBy(d => d.Id).ToListAsync(token));

    /// <summary>
    /// One statement, so the monitoring loop and an upload that both refresh the terminals do not
    /// collide on the key.
    /// </summary>
    public async ValueTask UpdateDevice(IxdalinDBDevice d, CancellationToken token)
    {
        // The interpolated values go as parameters. An existing row that clashes on a unique key
        // is deleted, and the new one is inserted in its place.
        await using var context = await contextFactory.CreateDbContextAsync(token);
        await context.Database.ExecuteSqlInterpolatedAsync(
            $"INSERT OR REPLACE INTO IxdalinDevicesEx (UniqID, Uid, Id, Type, Device, Serial) VALUES ({d.UniqID}, {d.Uid}, {d.Id}, {d.Type}, {d.Device}, {d.Serial})", token);
    }

    /// <summary>
    /// uid is the terminal's and device the controller's; gives null when none is stored.
    /// </summary>
    public ValueTask<IxdalinDBDevice> GetDevice(string uid, string device, CancellationToken token) =>
        query(c => c.IxdalinDevicesEx.AsNoTracking().FirstOrDefaultAsync(d => d.Uid == uid && d.Device == device, token))!;

    /// <summary>
    /// Removes every terminal of one controller; when there are none, the save has nothing to do.
    /// </summary>
    public ValueTask ClearDevices(string deviceUid, CancellationToken token) =>
        change(c => c.IxdalinDevicesEx.RemoveRange(c.IxdalinDevicesEx.Where(d => d.Device == deviceUid)), token);

    /// <summary>
    /// Matches only UniqID, so the other fields of the given record are ignored.
    /// </summary>
    public ValueTask DeleteDevice(IxdalinDBDevice ixdalinDevice, CancellationToken token) =>
        change(c => c.IxdalinDevicesEx.RemoveRange(c.IxdalinDevicesEx.Where(d => d.UniqID == ixdalinDevice.UniqID)), token);

    /// <summary>
    /// Keeps one level per uid and controller: a stored one takes the new controller id.
    /// </summary>
    public ValueTask UpdateAccessLevel(IxdalinDBAccessLevel accessLevel, CancellationToken token) =>
        change(c =>
        {
            // A synchronous lookup inside change. The match is on uid and controller, never on Id,
            // so Id is the field that changes.
            var stored = c.IxdalinAccessLevels.FirstOrDefault(l => l.Uid == accessLevel.Uid && l.Device == accessLevel.Device);
            if (stored == null) c.IxdalinAccessLevels.Add(accessLevel with { });
            else stored.Id = accessLevel.Id;
        }, token);

    /// <summary>
    /// Matches on uid and controller only; the record's Id is ignored.
    /// </summary>
    public ValueTask DeleteAccessLevel(IxdalinDBAccessLevel accessLevel, CancellationToken token) =>
        change(c => c.IxdalinAccessLevels.RemoveRange(c.IxdalinAccessLevels.Where(l => l.Uid == accessLevel.Uid && l.Device == accessLevel.Device)), token);

    public ValueTask<IxdalinDBAccessLevel> GetAccessLevel(string uid, string device, CancellationToken token) =>
        GetAccessLevel(l => l.Uid == uid && l.Device == device, token);

    /// <summary>
    /// Uses the same reserved uid that IxdalinApi.savePerson looks up for an everywhere level.
    /// </summary>
    public ValueTask<IxdalinDBAccessLevel> GetEverywhereAccessLevel(string device, CancellationToken token) =>
        GetAccessLevel("IXRAREN_everywhere", device, token);

    /// <summary>
    /// Taking an Expression lets the predicate run as SQL; gives null when nothing matches.
    /// </summary>
    public ValueTask<IxdalinDBAccessLevel> GetAccessLevel(Expression<Func<IxdalinDBAccessLevel, bool>> predicate, CancellationToken token) =>
        query(c => c.IxdalinAccessLevels.AsNoTracking().FirstOrDefaultAsync(predicate, token))!;

    public ValueTask ClearAccessLevels(string deviceUid, CancellationToken token) =>
        change(c => c.IxdalinAccessLevels.RemoveRange(c.IxdalinAccessLevels.Where(l => l.Device == deviceUid)), token);

    public ValueTask<List<IxdalinDBAccessLevel>> GetAllAccessLevels(string deviceUid, CancellationToken token) =>
        query(c => c.IxdalinAccessLevels.AsNoTracking().Where(l => l.Device == deviceUid).ToListAsync(token));

    /// <summary>
    /// Keeps one person per uid and controller: a stored one takes the new controller id and card.
    /// </summary>
    public ValueTask UpdatePerson(IxdalinDBPerson ixdalinPerson, CancellationToken token) =>
        change(c =>
        {
            // Follows the same pattern as UpdateAccessLevel, with Id and Card copied together onto
            // the stored row.
            var stored = c.IxdalinPeople.FirstOrDefault(p => p.Uid == ixdalinPerson.Uid && p.Device == ixdalinPerson.Device);
            if (stored == null) c.IxdalinPeople.Add(ixdalinPerson with { });
            else (stored.Id, stored.Card) = (ixdalinPerson.Id, ixdalinPerson.Card);
        }, token);

    public ValueTask DeletePerson(string uid, string deviceUid, CancellationToken token) =>
        change(c => c.IxdalinPeople.RemoveRange(c.IxdalinPeople.Where(p => p.Uid == uid && p.Device == deviceUid)), token);

    public ValueTask<IxdalinDBPerson> GetPerson(string uid, string deviceUid, CancellationToken token) =>
        GetPerson(p => p.Uid == uid && p.Device == deviceUid, token);

    /// <summary>
    /// Gives null when no person matches.
    /// </summary>
    public ValueTask<IxdalinDBPerson> GetPerson(Expression<Func<IxdalinDBPerson, bool>> predicate, CancellationToken token) =>
        query(c => c.IxdalinPeople.AsNoTracking().FirstOrDefaultAsync(predicate, token))!;

    public ValueTask<List<IxdalinDBPerson>> GetAllPersons(string deviceUid, CancellationToken token) =>
        query(c => c.IxdalinPeople.AsNoTracking().Where(p => p.Device == deviceUid).ToListAsync(token));

    /// <summary>
    /// Removes every stored person of one controller from the local tables only;
    /// IxdalinApi.ClearPersons is what clears the terminal itself.
    /// </summary>
    public ValueTask ClearPersons(string deviceUid, CancellationToken token) =>
        change(c => c.IxdalinPeople.RemoveRange(c.IxdalinPeople.Where(p => p.Device == deviceUid)), token);
}
