/*
 * Persists Axis controller data (events, people, time zones, access points, access profiles and
 * credentials) through one EF Core context and serializes every operation on it with a single-slot
 * semaphore. Each public method waits on the semaphore, registers a `Defer` that releases it when
 * the method's scope ends, queries or changes the context, and for writes calls SaveChangesAsync
 * before returning. Update methods work as upserts: they look up an existing row by a key or key
 * pair, copy chosen fields onto it, or add a `with { }` copy of the argument when none is found.
 * Most read methods hand back `with { }` copies. ClearAccessPoints is the one method that never
 * holds the semaphore itself; it composes two other locked methods instead. Dispose releases the
 * semaphore and the context.
 */
#region Using Directives

using System.Linq.Expressions;

using dralaria.boilerplate.data;
using dralaria.driver.axis.module.consts;
using dralaria.driver.axis.module.interfaces;
using dralaria.driver.axis.module.models;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

#endregion Using Directives

namespace dralaria.driver.axis.module.services;

/// <summary>
/// Upsert, read and clear repository over AxisContext; the primary constructor parameter `context`
/// is used by every query, and `_context` holds the same instance for Dispose.
/// </summary>
public class AxisRepository(ILogger<AxisRepository> logger, AxisContext context) : IAxisRepository, IDisposable
{
    /// <summary>
    /// Set on the first Dispose call so that later calls do nothing.
    /// </summary>
    private bool _disposed;

    #region Events

    /// <summary>
    /// Inserts or updates the stored event for `axisEvent.Uid`, keeping only EventId when a row
    /// already exists.
    /// </summary>
    public async ValueTask UpdateEvent(AxisDBEvent axisEvent, CancellationToken token)
    {
        logger.LogTrace(PARAMS.LoggerID, "Axis repository update last event {0}", axisEvent);
        await _slim.WaitAsync(token);

        // Created only after the wait succeeds, so a wait cancelled through `token` throws before
        // any release and never frees a slot it did not take; once created, the release runs on
        // every exit, including exceptions from the query or the save.
        using var _ = new Defer(() => _slim.Release());

        // FindAsync looks up by primary key, so the Uid must be the event table's single key
        // value.
        var l = await context.AxisEvents.FindAsync([axisEvent.Uid], token);
        if (l is not null)
        {
            l.EventId = axisEvent.EventId;
        }
        else
        {
            // A copy is added so the context tracks its own instance rather than the caller's
            // object; later changes the caller makes to `axisEvent` do not reach the context.
            await context.AddAsync(axisEvent with { }, token);
        }

        // One save covers both branches: either the EventId change on the tracked row or the
        // insert.
        await context.SaveChangesAsync(token);

        logger.LogTrace(PARAMS.LoggerID, "Axis repository end update last event {0}", axisEvent);
    }

    /// <summary>
    /// Returns a copy of the stored event, or null when no row has this key.
    /// </summary>
    public async ValueTask<AxisDBEvent?> GetEvent(string uid, CancellationToken token)
    {
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var @event = await context.AxisEvents.FindAsync([uid], token);
        if (@event is not null)
        {
            // The copy is a separate instance from the one the context tracks, so callers can
            // change it without touching tracked state.
            return @event with { };
        }

        return default;
    }

    #endregion Events

    #region Persons

    /// <summary>
    /// The count runs as a database query filtered by controller, without loading the rows.
    /// </summary>
    public async ValueTask<int> GetPersonsCount(string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository get Persons count");
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var count = await context.AxisPeople.CountAsync(c => c.ControllerUid == deviceUid, token);
        return count;
    }

    /// <summary>
    /// Upserts a person matched on Uid and ControllerUid. For example, a stored row with UserId 5
    /// and an incoming person with UserId 7 makes this method remove the stored row and add a copy
    /// with UserId 7; both changes go out in the single save.
    /// </summary>
    public async ValueTask UpdatePerson(AxisDBPerson axisPerson, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository start update Person {0} UserId {1}", axisPerson.Uid, axisPerson.UserId);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        // SingleOrDefaultAsync throws if more than one row matches both keys, so the pair must be
        // unique per person.
        var p = await context.AxisPeople.SingleOrDefaultAsync(c => c.Uid == axisPerson.Uid && c.ControllerUid == axisPerson.ControllerUid, token);
        if (p is not null)
        {
            // Both assigned values equal the lookup keys. `UserId` is the row's key, so a changed
            // `UserId` replaces the row.
            p.Uid = axisPerson.Uid;
            p.ControllerUid = axisPerson.ControllerUid;
            // When UserId is unchanged, no field actually differs, and the save below has nothing
            // to write for this row.
            if (p.UserId != axisPerson.UserId)
            {
                context.AxisPeople.Remove(p);
                await context.AddAsync(axisPerson with { }, token);
            }
        }
        else
        {
            await context.AddAsync(axisPerson with { }, token);
        }

        await context.SaveChangesAsync(token);

        logger.LogDebug(PARAMS.LoggerID, "Axis repository end update Person {0} UserId {1}", axisPerson.Uid, axisPerson.UserId);
    }

    /// <summary>
    /// Removes the person with this Uid on this controller; when no such row exists, nothing is
    /// saved and the call succeeds.
    /// </summary>
    public async ValueTask DeletePerson(string uid, string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository start delete Person {0} on device {1}", uid, deviceUid);

        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var p = await context.AxisPeople.SingleOrDefaultAsync(c => c.Uid == uid && c.ControllerUid == deviceUid, token);

        if (p is not null)
        {
            context.AxisPeople.Remove(p);
            await context.SaveChangesAsync(token);
        }

        logger.LogDebug(PARAMS.LoggerID, "Axis repository end delete Person {0} on device {1}", uid, deviceUid);
    }

    /// <summary>
    /// Same lookup keys as UpdatePerson, returning a copy or null.
    /// </summary>
    public async ValueTask<AxisDBPerson?> GetPerson(string uid, string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository GetPerson {0} on device {1}", uid, deviceUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var p = await context.AxisPeople.SingleOrDefaultAsync(c => c.Uid == uid && c.ControllerUid == deviceUid, token);
        if (p is not null)
        {
            return p with { };
        }

        return default;
    }

    /// <summary>
    /// Unlike the key-based overload, FirstOrDefaultAsync returns the first match and does not
    /// throw when several rows satisfy the predicate.
    /// </summary>
    public async ValueTask<AxisDBPerson?> GetPerson(Expression<Func<AxisDBPerson, bool>> predicate, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository GetPerson by predicate");
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var p = await context.AxisPeople.FirstOrDefaultAsync(predicate, token);
        if (p is not null)
        {
            return p with { };
        }

        return default;
    }

    /// <summary>
    /// Loads every person of one controller and returns copies; an unknown controller yields an
    /// empty list.
    /// </summary>
    public async ValueTask<List<AxisDBPerson>?> GetAllPersons(string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository get all Persons from device {0}", deviceUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = context.AxisPeople.Where(c => c.ControllerUid == deviceUid).ToList();
        if (l is null)
        {
            return null;
        }

        List<AxisDBPerson>? r = [];

        foreach (var person in l)
        {
            r.Add(person with { });
        }

        return r;
    }

    /// <summary>
    /// Loads the controller's people, then removes them in one batch; the save is skipped when the
    /// list is empty.
    /// </summary>
    public async ValueTask ClearPersons(string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository start clear Persons from device {0}", deviceUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = context.AxisPeople.Where(c => c.ControllerUid == deviceUid).ToList();

        if (l is not null && l.Count > 0)
        {
            context.AxisPeople.RemoveRange(l);
            await context.SaveChangesAsync();
        }

        logger.LogDebug(PARAMS.LoggerID, "Axis repository end clear Persons");
    }

    #endregion Persons

    #region TimeZone

    /// <summary>
    /// Upserts a time zone matched on Token and ControllerUid; on a match only Uid can change,
    /// because ControllerUid is assigned the value it was matched on.
    /// </summary>
    public async ValueTask UpdateTimeZone(AxisDBTimeZone timezone, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository start update TimeZone {0} Token {1}", timezone.Uid, timezone.Token);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = await context.AxisTimeZones.FirstOrDefaultAsync(c => c.Token == timezone.Token && c.ControllerUid == timezone.ControllerUid, token);

        if (l is not null)
        {
            l.Uid = timezone.Uid;
            l.ControllerUid = timezone.ControllerUid;
        }
        else
        {
            await context.AddAsync(timezone with { }, token);
        }

        await context.SaveChangesAsync(token);

        logger.LogDebug(PARAMS.LoggerID, "Axis repository end update TimeZone {0} Token = {1}", timezone.Uid, timezone.Token);
    }

    /// <summary>
    /// Deletes by Uid and controller, unlike UpdateTimeZone, which matches on Token; a missing row
    /// is not an error.
    /// </summary>
    public async ValueTask DeleteTimeZone(string uid, string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository delete TimeZone {0} device {1}", uid, deviceUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = await context.AxisTimeZones.SingleOrDefaultAsync(c => c.Uid == uid && c.ControllerUid == deviceUid, token);
        if (l is not null)
        {
            context.AxisTimeZones.Remove(l);
            await context.SaveChangesAsync(token);
        }
    }

    /// <summary>
    /// Matches on Uid and controller and throws if more than one row matches.
    /// </summary>
    public async ValueTask<AxisDBTimeZone?> GetTimeZone(string uid, string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository get TimeZone {0} device {1}", uid, deviceUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var tz = await context.AxisTimeZones.SingleOrDefaultAsync(c => c.Uid == uid && c.ControllerUid == deviceUid, token);
        if (tz is not null)
        {
            return tz with { };
        }

        return default;
    }

    /// <summary>
    /// The predicate must match at most one time zone, because SingleOrDefaultAsync throws on
    /// several matches.
    /// </summary>
    public async ValueTask<AxisDBTimeZone?> GetTimeZone(Expression<Func<AxisDBTimeZone, bool>> predicate, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository get TimeZone by predicate");
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var tz = await context.AxisTimeZones.SingleOrDefaultAsync(predicate, token);
        if (tz is not null)
        {
            return tz with { };
        }

        return default;
    }

    /// <summary>
    /// Returns detached copies of all time zones for the controller, or an empty list.
    /// </summary>
    public async ValueTask<List<AxisDBTimeZone>?> GetAllTimeZones(string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository get all TimeZones from device {0}", deviceUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = context.AxisTimeZones.Where(c => c.ControllerUid == deviceUid).ToList();
        if (l is null)
        {
            return null;
        }

        List<AxisDBTimeZone>? r = [];

        foreach (var tz in l)
        {
            r.Add(tz with { });
        }

        return r;
    }

    /// <summary>
    /// Same batch-remove pattern as ClearPersons: one RemoveRange, one save, skipped when nothing
    /// matches.
    /// </summary>
    public async ValueTask ClearTimeZones(string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository clear TimeZones from device {0}", deviceUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = context.AxisTimeZones.Where(c => c.ControllerUid == deviceUid).ToList();

        if (l is not null && l.Count > 0)
        {
            context.AxisTimeZones.RemoveRange(l);
            await context.SaveChangesAsync();
        }

        logger.LogDebug(PARAMS.LoggerID, "Axis repository clear TimeZones from device {0} ended", deviceUid);
    }

    #endregion TimeZone

    #region AccessPoints

    /// <summary>
    /// Upserts by primary key Uid; an existing access point only gets its Token replaced.
    /// </summary>
    public async ValueTask UpdateAccessPoint(AxisDBAccessPoint accessPoint, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository start update AccessPoint {0} Token = {1}", accessPoint.Uid, accessPoint.Token);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var ap = await context.AxisAccessPoints.FindAsync([accessPoint.Uid], token);

        if (ap is not null)
        {
            ap.Token = accessPoint.Token;
        }
        else
        {
            await context.AddAsync(accessPoint with { }, token);
        }
        await context.SaveChangesAsync(token);

        logger.LogDebug(PARAMS.LoggerID, "Axis repository end update AccessPoint {0} Token = {1}", accessPoint.Uid, accessPoint.Token);
    }

    /// <summary>
    /// Removes the access point with this key; used one item at a time by ClearAccessPoints.
    /// </summary>
    public async ValueTask DeleteAccessPoint(string uid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository delete AccessPoint {0}", uid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var ap = await context.AxisAccessPoints.FindAsync([uid], token);
        if (ap is not null)
        {
            context.AxisAccessPoints.Remove(ap);
            await context.SaveChangesAsync(token);
        }
    }

    /// <summary>
    /// Unlike most getters here, this returns the instance the context tracks, not a `with` copy,
    /// so changes made to it are written by the next save on this context.
    /// </summary>
    public async ValueTask<AxisDBAccessPoint?> GetAccessPoint(string uid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository get AccessPoint {0}", uid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var ap = await context.AxisAccessPoints.FindAsync([uid], token);
        return ap;
    }

    /// <summary>
    /// Loads the whole access point table with no controller filter and returns copies.
    /// </summary>
    public async ValueTask<List<AxisDBAccessPoint>?> GetAllAccessPoints(CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository get all AccessPoints");
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = context.AxisAccessPoints.ToList();
        if (l is null)
        {
            return null;
        }

        List<AxisDBAccessPoint>? r = [];

        foreach (var ap in l)
        {
            r.Add(ap with { });
        }

        return r;
    }

    /// <summary>
    /// Takes no semaphore itself: GetAllAccessPoints and DeleteAccessPoint each acquire it, and
    /// SemaphoreSlim is not reentrant, so holding it here would block those calls forever. Between
    /// those calls other operations may run.
    /// </summary>
    public async ValueTask ClearAccessPoints(string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository start clear AccessPoints from device {0}", deviceUid);

        var l = await GetAllAccessPoints(token);
        if (l is null)
        {
            return;
        }

        // Access points have no controller column in this code, so they are selected by substring:
        // a Uid of "dev1-door" matches deviceUid "dev1", and so does "dev10-door".
        var list = l.Where(c => c.Uid.Contains(deviceUid));

        foreach (var ap in list)
        {
            // Each deletion waits on the semaphore and saves separately, so a failure partway
            // leaves the earlier deletions committed.
            await DeleteAccessPoint(ap.Uid, token);
        }

        logger.LogDebug(PARAMS.LoggerID, "Axis repository end clear AccessPoints from device {0}", deviceUid);
    }

    #endregion AccessPoints

    #region AccessProfiles

    /// <summary>
    /// Removes all access profiles of the controller in one batch and one save, skipped when the
    /// list is empty.
    /// </summary>
    public async ValueTask ClearAccessProfiles(string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository start clear AccessProfiles from device {0}", deviceUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = context.AxisAccessProfiles.Where(c => c.ControllerUid == deviceUid).ToList();
        if (l is not null && l.Count > 0)
        {
            context.AxisAccessProfiles.RemoveRange(l);
            await context.SaveChangesAsync();
        }

        logger.LogDebug(PARAMS.LoggerID, "Axis repository end clear AccessProfiles");
    }

    /// <summary>
    /// Returns detached copies of the controller's access profiles, or an empty list.
    /// </summary>
    public async ValueTask<List<AxisDBAccessProfile>?> GetAllAccessProfiles(string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository get all AccessProfiles from device {0}", deviceUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = context.AxisAccessProfiles.Where(c => c.ControllerUid == deviceUid).ToList();
        if (l is null)
        {
            return null;
        }

        List<AxisDBAccessProfile>? r = [];

        foreach (var ap in l)
        {
            r.Add(ap with { });
        }

        return r;
    }

    /// <summary>
    /// Deletes by profile Token and controller, the same pair UpdateAccessProfile matches on; a
    /// missing profile is ignored.
    /// </summary>
    public async ValueTask DeleteAccessProfile(string accessProfileToken, string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository delete AccessProfiles {0} on device {1}", accessProfileToken, deviceUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var p = await context.AxisAccessProfiles.SingleOrDefaultAsync(c => c.Token == accessProfileToken && c.ControllerUid == deviceUid, token);
        if (p is not null)
        {
            context.AxisAccessProfiles.Remove(p);
            await context.SaveChangesAsync(token);
        }
    }

    /// <summary>
    /// Upserts a profile matched on Token and ControllerUid, overwriting Uid, AccessPointUid and
    /// TimezoneUid on a match; otherwise a copy is added.
    /// </summary>
    public async ValueTask UpdateAccessProfile(AxisDBAccessProfile accessProfile, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository start update AccessProfile {0} token = {1}, AccessPointUid = {2}, TimezoneUid = {3}, DeviceUid = {4}", accessProfile.Uid, accessProfile.Token, accessProfile.AccessPointUid, accessProfile.TimezoneUid, accessProfile.ControllerUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var p = await context.AxisAccessProfiles.SingleOrDefaultAsync(c => c.Token == accessProfile.Token && c.ControllerUid == accessProfile.ControllerUid, token);
        if (p is not null)
        {
            p.Uid = accessProfile.Uid;
            p.AccessPointUid = accessProfile.AccessPointUid;
            p.TimezoneUid = accessProfile.TimezoneUid;
            p.ControllerUid = accessProfile.ControllerUid;
        }
        else
        {
            await context.AddAsync(accessProfile with { }, token);
        }

        await context.SaveChangesAsync(token);

        logger.LogDebug(PARAMS.LoggerID, "Axis repository end update AccessProfile {0} token = {1}, AccessPointUid = {2}, TimezoneUid = {3}, DeviceUid = {4}", accessProfile.Uid, accessProfile.Token, accessProfile.AccessPointUid, accessProfile.TimezoneUid, accessProfile.ControllerUid);
    }

    /// <summary>
    /// Looks up by Uid, not Token, and returns the tracked instance rather than a copy; throws if
    /// several rows match.
    /// </summary>
    public async ValueTask<AxisDBAccessProfile?> GetAccessProfile(string uid, string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository get AccessProfile {0} device {1}", uid, deviceUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var p = await context.AxisAccessProfiles.SingleOrDefaultAsync(c => c.Uid == uid && c.ControllerUid == deviceUid, token);
        return p;
    }

    /// <summary>
    /// Returns the tracked instance; the predicate must match at most one profile or
    /// SingleOrDefaultAsync throws.
    /// </summary>
    public async ValueTask<AxisDBAccessProfile?> GetAccessProfile(Expression<Func<AxisDBAccessProfile, bool>> predicate, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository get AccessProfile by predicate");
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var p = await context.AxisAccessProfiles.SingleOrDefaultAsync(predicate, token);
        return p;
    }

    #endregion AccessProfiles

    #region Credentials

    /// <summary>
    /// Batch-removes every credential of the controller with a single save, skipped when there are
    /// none.
    /// </summary>
    public async ValueTask ClearCredentials(string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository start clear Credentials on device {1}", deviceUid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = context.AxisCredentials.Where(c => c.ControllerUid == deviceUid).ToList();
        if (l is not null && l.Count > 0)
        {
            context.AxisCredentials.RemoveRange(l);
            await context.SaveChangesAsync();
        }

        logger.LogDebug(PARAMS.LoggerID, "Axis repository end clear Credentials");
    }

    /// <summary>
    /// Returns detached copies of the controller's credentials, or an empty list.
    /// </summary>
    public async ValueTask<List<AxisDBCredential>?> GetAllCredentials(string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository get all Credentials");

        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = context.AxisCredentials.Where(c => c.ControllerUid == deviceUid).ToList();
        if (l is null)
        {
            return null;
        }

        List<AxisDBCredential>? r = [];

        foreach (var cred in l)
        {
            r.Add(cred with { });
        }

        return r;
    }

    /// <summary>
    /// Deletes the credential with this Uid on this controller; a missing row leaves the database
    /// untouched.
    /// </summary>
    public async ValueTask DeleteCredential(string uid, string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository delete Credential {0}", uid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = await context.AxisCredentials.SingleOrDefaultAsync(c => c.Uid == uid && c.ControllerUid == deviceUid, token);
        if (l is not null)
        {
            context.AxisCredentials.Remove(l);
            await context.SaveChangesAsync(token);
        }
    }

    /// <summary>
    /// Upserts a credential matched on Uid and ControllerUid; on a match PIN, Card and UserUid are
    /// replaced, while CredentialId keeps its stored value.
    /// </summary>
    public async ValueTask UpdateCredential(AxisDBCredential credential, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository start update credential uid = {0}, CredentialId = {1}, UserUid = {2}, ControllerId = {3}", credential.Uid, credential.CredentialId, credential.UserUid, credential.ControllerUid);

        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var l = await context.AxisCredentials.SingleOrDefaultAsync(c => c.Uid == credential.Uid && c.ControllerUid == credential.ControllerUid, token);
        if (l is not null)
        {
            l.Uid = credential.Uid;
            l.PIN = credential.PIN;
            l.Card = credential.Card;
            l.UserUid = credential.UserUid;
            l.ControllerUid = credential.ControllerUid;
        }
        else
        {
            await context.AddAsync(credential with { }, token);
        }

        await context.SaveChangesAsync(token);

        logger.LogDebug(PARAMS.LoggerID, "Axis repository end update credential uid = {0}, CredentialId = {1}, UserUid = {2}, ControllerId = {3}", credential.Uid, credential.CredentialId, credential.UserUid, credential.ControllerUid);
    }

    /// <summary>
    /// Returns the tracked instance for Uid and controller, not a copy, or null when absent.
    /// </summary>
    public async ValueTask<AxisDBCredential?> GetCredential(string uid, string deviceUid, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository GetCredential {0}", uid);
        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var c = await context.AxisCredentials.SingleOrDefaultAsync(c => c.Uid == uid && c.ControllerUid == deviceUid, token);
        return c;
    }

    /// <summary>
    /// Unlike the key-based overload, this returns a `with` copy; the predicate must match at most
    /// one credential.
    /// </summary>
    public async ValueTask<AxisDBCredential?> GetCredential(Expression<Func<AxisDBCredential, bool>> predicate, CancellationToken token)
    {
        logger.LogDebug(PARAMS.LoggerID, "Axis repository GetCredential by predicate");

        await _slim.WaitAsync(token);

        using var _ = new Defer(() => _slim.Release());

        var c = await context.AxisCredentials.SingleOrDefaultAsync(predicate, token);
        if (c is not null)
        {
            return c with { };
        }

        return default;
    }

    #endregion Credentials

    private readonly AxisContext _context = context;
    /// <summary>
    /// One slot means one operation at a time on the shared context, which EF Core does not allow
    /// to be used by concurrent operations.
    /// </summary>
    private readonly SemaphoreSlim _slim = new(1, 1);

    /// <summary>
    /// Disposes the semaphore and the context once; any method called afterwards fails on the
    /// disposed objects.
    /// </summary>
    public void Dispose()
    {
        if (!_disposed)
        {
            _disposed = true;
            _slim.Dispose();
            _context.Dispose();
        }
    }

    /// <summary>
    /// Runs `Act` when disposed, so `using var _ = new Defer(...)` runs the release as the
    /// enclosing method's scope ends, on normal return and on exception alike.
    /// </summary>
    private record struct Defer(Action Act) : IDisposable
    {
        public void Dispose()
        {
            Act();
        }
    }
}
