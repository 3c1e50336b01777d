/*
 * Keeps ZKTeco devices, people, biodata and time zones in a database through Entity Framework Core
 * contexts made by a factory. Each write method takes one context, finds the row by key, then
 * either changes the tracked row or adds a copy of the argument, and saves once. Each reader
 * returns a copy made with `with`, so the object handed out is not the one the context tracks.
 * Biodata is tied to a person whose Id equals the biodata Pin, and time zones get numbers from
 * UpdateTimeZone.
 */
using System.Linq.Expressions;
using dralaria.driver.zkteco.module.services.repository.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.zkteco.module.services.repository;

public class ZKTekoRepository : IZKTekoRepository {
    readonly ILogger           _logger;
    readonly SemaphoreSlim     _slim;
    readonly IDbContextFactory<ZkContext> _contextFactory;

    /// <summary>
    /// Every read of this property asks the factory for a context, so methods read it once into a
    /// local. That way the lookup, the change and SaveChangesAsync all go through the same change
    /// tracker.
    /// </summary>
    ZkContext _context => _contextFactory.CreateDbContext();
    
    public ZKTekoRepository(ILogger<ZKTekoRepository> logger, IDbContextFactory<ZkContext> contextFactory) {
        _logger = logger;
        _contextFactory = contextFactory;
        _slim = new SemaphoreSlim(1, 1);
    }

    public async ValueTask DeleteDevice(string serial, CancellationToken token) {
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository remove device {0}", serial);
        ZkContext context = _context;
        // When no device has this serial, nothing is removed and no save runs.
        ZkDevice? device = context.ZkDevices.FirstOrDefault(x => x.Serial == serial);
        if (device is not null) {
            context.ZkDevices.Remove(device);
            await context.SaveChangesAsync(token);
        }
    }

    public async ValueTask UpdateDevice(ZkDevice zkDevice, CancellationToken token) {
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository update biodata {0}", zkDevice);
        ZkContext context = _context;
        // The serial is the key. A found row is changed in place, and a missing one is added as a
        // copy so the caller's instance does not become tracked.
        ZkDevice? device = await context.ZkDevices.FindAsync(new object[] { zkDevice.Serial }, token);
        if (device is not null) {
            device.Serial = zkDevice.Serial;
        } else {
            await context.AddAsync(zkDevice with { }, token);
        }

        await context.SaveChangesAsync(token);
    }

    public async ValueTask<ZkDevice?> GetDevice(string serial, CancellationToken token) {
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository GetDevice {serial}", serial);
        ZkDevice? result = await _context.ZkDevices.FindAsync(new object[] { serial }, token);
        if (result is not null) {
            return result with { };
        }

        return null;
    }

    public async ValueTask UpdatePerson(string serial, ZkPerson zkPerson, CancellationToken token) {
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository update biodata {0}", zkPerson);
        ZkContext context = _context;
        ZkDevice? device = await context.ZkDevices.FindAsync(new object[]{serial}, token);
        // A person is written only when a device with this serial already exists. Otherwise the
        // call logs an error and returns without saving.
        if (device is null) {
            _logger.LogError(Consts.LOG_ID, "ZKTeko repository UpdatePerson {0} is failed, device isn't created", zkPerson);
            return;
        }
        ZkPerson? person = await context.ZkPeople.FindAsync(new object[] { zkPerson.Uid });
        if (person is not null) {
            // An existing person is saved only when Id or Name differs, so calling again with the
            // same values writes nothing.
            if (zkPerson.Id != person.Id || zkPerson.Name != person.Name) {
                person.Id = zkPerson.Id;
                person.Name = zkPerson.Name;
                await context.SaveChangesAsync(token);
            }
            return;
        }
        ZkPerson newPerson = zkPerson with { };
        await context.AddAsync(newPerson, token);
        await context.SaveChangesAsync(token);
    }

    public async ValueTask DeletePerson(string serial, string uid, CancellationToken token) {
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository DeletePerson biodata device={0} uid={1}", serial, uid);
        ZkContext context = _context;
        // The person is matched by uid alone, and serial appears only in the log message.
        ZkPerson? person = await context.ZkPeople.FindAsync(new object[]{uid}, token);
        if (person is not null) {
            context.ZkPeople.Remove(person);
            await context.SaveChangesAsync(token);
        }
    }

    public async ValueTask<ZkPerson?> GetPerson(string uid, CancellationToken token) {
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository GetPerson {uid}", uid);
        ZkPerson? result = await _context.ZkPeople.FindAsync(new object[] { uid }, token);
        if (result is not null) {
            return result with { };
        }

        return null;
    }

    public async ValueTask<ZkPerson?> GetPerson(Expression<Func<ZkPerson, bool>> predicate, CancellationToken token) {
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository GetPerson by predicate");
        ZkPerson? result = await _context.ZkPeople.FirstOrDefaultAsync(predicate, token);
        if (result is not null) {
            return result with { };
        }

        return null;
    }
    
    public async ValueTask<IEnumerable<ZkBiodata>> GetBioDataByPersonUid(string personUid, CancellationToken token) {
        // Task.Yield makes the rest of the method run as a continuation, so the synchronous ToList
        // query starts only after the caller has its ValueTask.
        await Task.Yield();
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository GetBioDataByPersonUid {personUid}", personUid);
        List<ZkBiodata> biodata = _context.ZkBiodata.Where(x => x.PersonUid == personUid).ToList();
        if (biodata is not null) {
            // Select is deferred, so each enumeration of the result makes fresh copies of the
            // loaded list.
            return biodata.Select(x => x with { });
        }

        return Array.Empty<ZkBiodata>();
    }

    public async ValueTask<ZkTimezone?> GetTimeZone(string uid, CancellationToken token) {
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository GetTimeZone {uid}", uid);
        ZkTimezone? result = await _context.ZkTimeZones.FindAsync(new object[] { uid }, token);
        if (result is not null) {
            return result with { };
        }

        return null;
    }

    public async ValueTask<ZkTimezone?> GetTimeZone(Expression<Func<ZkTimezone, bool>> predicate, CancellationToken token) {
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository GetTimeZone by predicate");
        ZkTimezone? result = await _context.ZkTimeZones.FirstOrDefaultAsync(predicate, token);
        if (result is not null) {
            return result with { };
        }

        return null;
    }
    
    /// <summary>
    /// Biodata is keyed by Pin, Index, Type and Version together. The person is looked up by the
    /// Pin matching its Id; when no person matches, nothing is added or changed and the save writes
    /// nothing.
    /// </summary>
    public async ValueTask UpdateBioData(ZkBiodata zkBiodata, CancellationToken token) {
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository update biodata {0}", zkBiodata.Pin);
        ZkContext context = _context;
        ZkPerson? person = await context.ZkPeople.FirstOrDefaultAsync(x => x.Id == zkBiodata.Pin, token);
        ZkBiodata? biodata = await context.ZkBiodata.FindAsync(new object[] { zkBiodata.Pin, zkBiodata.Index, zkBiodata.Type, zkBiodata.Version }, token);
        if (biodata is not null && person is not null) {
            // Pin, Index, Type and Version form the key, so BioData is the only field left to
            // replace.
            biodata.BioData = zkBiodata.BioData;
        } else if (person is not null) {
            // The new row is linked to the found person by both PersonUid and the navigation
            // property.
            await context.AddAsync(zkBiodata with { PersonUid = person.Uid, Person = person }, token);
        }

        await context.SaveChangesAsync(token);
    }

    public async ValueTask<ZkPerson?> GetPersonByPin(string pin, CancellationToken token) {
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository get person by pin {0}", pin);
        ZkPerson? result = await _context.ZkPeople.FirstOrDefaultAsync(x => x.Id == pin, token);
        if (result is not null) {
            return result with { };
        }

        return null;
    }

    public async ValueTask<int> UpdateTimeZone(string uid, CancellationToken token) {
        _logger.LogDebug(Consts.LOG_ID, "ZKTeko repository update tz {0}", uid);
        ZkContext context = _context;
        ZkTimezone zkTimezone = new ZkTimezone() {
            Uid = uid
        };

        // The number is the largest stored Id plus one, or 3 when the table is empty. For example,
        // Ids 3, 4 and 7 give 8.
        int max = 0;
        if (context.ZkTimeZones.Any()) {
            max = context.ZkTimeZones.Max(x => x.Id);
            max++;
        }
        else {
            max = 3;
        }

        ZkTimezone? _temp = await context.ZkTimeZones.FindAsync(new object[] { zkTimezone.Uid }, token);
        // An existing row with this uid also gets the new number, so calling twice for the same
        // uid moves it from, say, 8 to 9 rather than keeping 8.
        if (_temp is not null) {
            _temp.Id = max;
            _temp.Uid = zkTimezone.Uid;
        }
        else {
            await context.ZkTimeZones.AddAsync(zkTimezone with { Id = max }, token);
        }
        await context.SaveChangesAsync(token);
        // The returned value is the number just stored for this uid.
        return max;
    }

    public async ValueTask ClearTimeZones(CancellationToken token) {
        ZkContext context = _context;
        // Each row is marked for removal, and the single save below deletes them all. An empty
        // table leads to a save that writes nothing.
        foreach (ZkTimezone timezone in context.ZkTimeZones) {
            context.ZkTimeZones.Remove(timezone);
        }
            
        await context.SaveChangesAsync(token);
    }
    
    public async ValueTask RemoveTimeZone(string uid, CancellationToken token) {
        ZkContext context = _context;
        // FirstAsync throws InvalidOperationException when no time zone has this uid, so a missing
        // uid ends in an exception and not in a silent no-op.
        ZkTimezone? timezone = await context.ZkTimeZones.FirstAsync(x => x.Uid == uid, token);
        context.ZkTimeZones.Remove(timezone);
        await context.SaveChangesAsync(token);
    }
}
