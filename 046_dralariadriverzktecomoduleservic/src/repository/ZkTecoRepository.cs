/*
 * Stores ZKTeco devices, people, time zones, person info and biometric records through Entity
 * Framework Core. Each public method gets a new context from the injected factory, looks the row
 * up with one of the private finders, then adds, edits or removes it and saves. Devices are keyed
 * by serial, people and time zones by serial plus uid, and bio data by user uid, type, number and
 * index. The single-row getters return shallow record copies made with `with { }`, not the tracked
 * entities.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.zkteco.module.services.repository.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq;

namespace dralaria.driver.zkteco.module.services.repository;

public class ZkTecoRepository : IZkTecoRepository
{
	private readonly ILogger _logger;
	private readonly IDbContextFactory<ZkContext> _contextFactory;

	public ZkTecoRepository(ILogger<ZkTecoRepository> logger, IDbContextFactory<ZkContext> contextFactory)
	{
		_logger = logger;
		_contextFactory = contextFactory;
	}

	/// <summary>
	/// Each call creates a new context. The private finders take that context as a parameter, so
	/// the entity they return is tracked by the same context that later saves or removes it.
	/// </summary>
	private ZkContext getContext() => _contextFactory.CreateDbContext();

    public async ValueTask DeleteDevice(string serial, CancellationToken token)
    {
	    _logger.LogDebug(Consts.LOG_ID, "ZKTeco repository remove device {0}", serial);
	    var context = getContext();
	    var device = await getDevice(serial, context, token);

	    if (device != null)
	    {
		    context.ZkTecoDevices.Remove(device);
		    await context.SaveChangesAsync(token);
	    }
    }

    /// <summary>
    /// This only inserts. If a device with the serial already exists, it is left unchanged. A
    /// record copy is added so that the caller's instance does not become the tracked entity.
    /// </summary>
    public async ValueTask UpdateDevice(ZkTecoDevice zkDevice, CancellationToken token)
    {
	    _logger.LogDebug(Consts.LOG_ID, "ZKTeco repository update device {0}", zkDevice);
	    var context = getContext();
	    var device = await getDevice(zkDevice.Serial, context, token);

	    if (device == null)
	    {
		    var ext = zkDevice with { };
		    await context.AddAsync(ext, token);
		    await context.SaveChangesAsync(token);
	    }
    }

    /// <summary>
    /// The device must already exist, or an exception is thrown. If no person matches the serial
    /// and uid, a copy with Id 0 is inserted so the database assigns the key, and the row is read
    /// again to return that Id. For example, a new uid "5" is inserted, and the re-query returns
    /// its generated Id. An existing person is returned by Id and its fields are not updated.
    /// </summary>
    public async ValueTask<int> UpdatePerson(string serial, ZkTecoPerson zkPerson, CancellationToken token)
    {
	    _logger.LogDebug(Consts.LOG_ID, "ZKTeco repository update person {0}", zkPerson.Id);
	    var context = getContext();
	    var device = await getDevice(serial, context, token);
	    if (device == null)
	    {
		    _logger.LogError(Consts.LOG_ID, "ZKTeco repository UpdatePerson {0} is failed, device isn't created", zkPerson.Id);
		    throw new Exception($"There is no device {serial}");
	    }
	    var person = await getPerson(serial, zkPerson.Uid, context, token);

	    if (person == null)
	    {
		    await context.AddAsync(zkPerson with {Id = 0}, token);
		    await context.SaveChangesAsync(token);

		    person = await getPerson(serial, zkPerson.Uid, context, token);
	    }
	    
	    return (person ?? throw new Exception("Update has been failed"))!.Id;
    }

    public async ValueTask DeletePerson(string serial, string uid, CancellationToken token)
    {
	    _logger.LogDebug(Consts.LOG_ID, "ZKTeco repository DeletePerson device = {0} uid = {1}", serial, uid);
	    var context = getContext();
	    var user = await getPerson(serial, uid, context, token);

	    if (user != null)
	    {
		    context.ZkTecoPeople.Remove(user);
		    await context.SaveChangesAsync(token);
	    }
    }

    public async ValueTask<ZkTecoPerson?> GetPerson(string serial, string uid, CancellationToken token)
    {
	    var context = getContext();
	    var user = await getPerson(serial, uid, context, token);

	    if (user != null)
	    {
		    return user with { };
	    }

	    return null;
    }

    public async ValueTask<ZkTecoTimezone?> GetTimeZone(string serial, string uid, CancellationToken token)
    {
	    var context = getContext();
	    var tz = await getTimeZone(serial, uid, context, token);

	    return tz != null ? tz with { } : null;
    }

    /// <summary>
    /// Upserts on user uid, type, number and index. On a match only Pin and BioData are
    /// overwritten. Otherwise the caller's own object is added and becomes tracked.
    /// </summary>
    public async ValueTask UpdateBioData(ZkTecoBioData bioData, CancellationToken token)
    {
	    _logger.LogDebug(Consts.LOG_ID, "ZKTeco repository update user {0} bio data", bioData.Pin);
	    var context = getContext();
	    var data = await getBioData(bioData.UserUid, bioData.Type, bioData.No, bioData.Index, context, token);

	    if (data != null)
	    {
		    data.Pin = bioData.Pin;
		    data.BioData = bioData.BioData;
		    await context.SaveChangesAsync(token);
	    }
	    else
	    {
		    await context.AddAsync(bioData, token);
		    await context.SaveChangesAsync(token);
	    }
    }

    /// <summary>
    /// Runs synchronously and returns every bio record for the uid, across all types and indexes.
    /// If there are none, the array is empty. The entities are returned without copying.
    /// </summary>
    public ZkTecoBioData[] GetPersonBioData(string uid)
    {
	    var context = getContext();
	    return getBioData(uid, context);
    }

    /// <summary>
    /// Loads the Info navigation too. The copy is shallow, so the returned person shares its Info
    /// object with the tracked one.
    /// </summary>
    public async ValueTask<ZkTecoPerson?> GetPersonById(int id, CancellationToken token)
    {
	    var user = await getContext()
		    .ZkTecoPeople.Include(p => p.Info)
		    .FirstOrDefaultAsync(p => p.Id == id);
	    
	    return user != null ? user with { } : null;
    }

    /// <summary>
    /// Makes sure a time zone row exists for the serial and uid, then returns its Id. A new row
    /// carries only Uid and Serial, and is read back to get the generated Id.
    /// </summary>
    public async ValueTask<int> UpdateTimeZone(string serial, string uid, CancellationToken token)
    {
	    _logger.LogDebug(Consts.LOG_ID, "ZKTeco repository update tz {0}", uid);
	    var context = getContext();
	    var tz = await (getTimeZone(serial, uid, context, token));

	    if (tz == null)
	    {
		    var ext = new ZkTecoTimezone { Uid = uid, Serial = serial };
		    await context.ZkTecoTimeZones.AddAsync(ext, token);
		    await context.SaveChangesAsync(token);
		    tz = await (getTimeZone(serial, uid, context, token));
	    }
	    return (tz ?? throw new Exception("Update timezone failed")).Id;
    }

    public async ValueTask RemoveTimeZone(string serial, string uid, CancellationToken token)
    {
	    var context = getContext();
	    var tz = await getTimeZone(serial, uid, context, token);

	    if (tz != null)
	    {
		    context.ZkTecoTimeZones.Remove(tz);
		    await context.SaveChangesAsync(token);
	    }
    }

    /// <summary>
    /// FindAsync looks up by primary key, so serial is the device key. It checks entities already
    /// tracked by the context before it queries the database.
    /// </summary>
    private async ValueTask<ZkTecoDevice?> getDevice(string serial, ZkContext context, CancellationToken token) =>
	    await context.ZkTecoDevices.FindAsync([serial], token);
    private async ValueTask<ZkTecoPerson?> getPerson(string serial, string uid, ZkContext context, CancellationToken token)
    {
	    var user = await context.ZkTecoPeople.FirstOrDefaultAsync(x => (x.Serial == serial) && (x.Uid == uid));
	    if (user != null)
	    {
		    return user;
	    }
	    return null;
    }
    
    private async ValueTask<ZkTecoTimezone?> getTimeZone(string serial, string uid, ZkContext context, CancellationToken token)
    {
	    var user = await context.ZkTecoTimeZones.FirstOrDefaultAsync(x => x.Serial == serial && x.Uid == uid);
	    if (user != null)
	    {
		    return user;
	    }
	    return null;
    }
    
    private async ValueTask<ZkTecoBioData?> getBioData(string userUid, int type, int no, int index, ZkContext context, CancellationToken token)
    {
	    var data = await context.ZkTecoBioData.FirstOrDefaultAsync(x => 
			x.UserUid == userUid && x.Type == type && x.No == no && x.Index == index);
	    if (data != null)
	    {
		    return data;
	    }
	    return null;
    }
    
    private ZkTecoBioData[] getBioData(string userUid, ZkContext context)
    {
	    var data = context.ZkTecoBioData
		    .Where(x =>  x.UserUid == userUid)
		    .ToArray();

	    return data;
    }

    /// <summary>
    /// Upserts by Id. An existing row gets Surname, Name and Card copied across. Otherwise the
    /// given info is added as it is. A single SaveChanges call covers both branches.
    /// </summary>
    public async ValueTask UpdatePersonInfo(ZkTecoPersonInfo info, CancellationToken token)
    {
	    var ctx = getContext();
	    var i = await ctx.ZkTecoPersonInfo.FirstOrDefaultAsync(i => i.Id == info.Id);
	    if (i != null)
	    {
		    i.Surname = info.Surname;
		    i.Name = info.Name;
		    i.Card = info.Card;
	    }
	    else
	    {
		    await ctx.ZkTecoPersonInfo.AddAsync(info);
	    }
	    await ctx.SaveChangesAsync();
    }
}
