/*
 * Async storage contract for Axis records: events, persons, time zones, access points, access
 * profiles and credentials. Person, time-zone, profile and credential methods are scoped by a
 * device uid. For each of these kinds, get, delete, list and clear take that uid, and update takes
 * the whole record. Access points are the exception: only clear takes a device uid. Every method
 * takes a CancellationToken.
 */
using dralaria.driver.axis.module.models;
using System.Linq.Expressions;

namespace dralaria.driver.axis.module.interfaces;

public interface IAxisRepository
{
    /// <summary>
    /// Events are keyed by uid alone, with no device scope. The contract offers no delete or list
    /// for events.
    /// </summary>
    ValueTask UpdateEvent(AxisDBEvent axisEvent, CancellationToken token);
    ValueTask<AxisDBEvent> GetEvent(string uid, CancellationToken token);

    /// <summary>
    /// Count of stored persons for one device.
    /// </summary>
    ValueTask<int> GetPersonsCount(string deviceUid, CancellationToken token);

    /// <summary>
    /// The parameter named uid carries a whole person record, not an id.
    /// </summary>
    ValueTask UpdatePerson(AxisDBPerson uid, CancellationToken token);
    ValueTask DeletePerson(string uid, string deviceUid, CancellationToken token);
    ValueTask<AxisDBPerson> GetPerson(string uid, string deviceUid, CancellationToken token);
    /// <summary>
    /// Takes an Expression tree rather than a Func, so an implementation can inspect or translate
    /// the condition instead of only running it.
    /// </summary>
    ValueTask<AxisDBPerson> GetPerson(Expression<Func<AxisDBPerson, bool>> predicate, CancellationToken token);
    ValueTask<List<AxisDBPerson>> GetAllPersons(string deviceUid, CancellationToken token);
    /// <summary>
    /// Removes every person stored for the given device.
    /// </summary>
    ValueTask ClearPersons(string deviceUid, CancellationToken token);

    ValueTask UpdateTimeZone(AxisDBTimeZone uid, CancellationToken token);
    ValueTask DeleteTimeZone(string uid, string deviceUid, CancellationToken token);
    ValueTask<AxisDBTimeZone> GetTimeZone(string uid, string deviceUid, CancellationToken token);
    ValueTask<AxisDBTimeZone> GetTimeZone(Expression<Func<AxisDBTimeZone, bool>> predicate, CancellationToken token);
    ValueTask<List<AxisDBTimeZone>> GetAllTimeZones(string deviceUid, CancellationToken token);
    ValueTask ClearTimeZones(string deviceUid, CancellationToken token);

    /// <summary>
    /// Clear is scoped to one device, but the access-point get, delete and list methods below take
    /// no device uid.
    /// </summary>
    ValueTask ClearAccessPoints(string deviceUid, CancellationToken token);
    /// <summary>
    /// Returns access points for all devices, because no device filter is passed.
    /// </summary>
    ValueTask<List<AxisDBAccessPoint>> GetAllAccessPoints( CancellationToken token);
    ValueTask DeleteAccessPoint(string uid, CancellationToken token);
    ValueTask UpdateAccessPoint(AxisDBAccessPoint accessPoint, CancellationToken token);
    ValueTask<AxisDBAccessPoint> GetAccessPoint(string uid, CancellationToken token);

    ValueTask ClearAccessProfiles(string deviceUid, CancellationToken token);
    ValueTask<List<AxisDBAccessProfile>> GetAllAccessProfiles(string deviceUid, CancellationToken token);
    ValueTask DeleteAccessProfile(string uid, string deviceUid, CancellationToken token);
    ValueTask UpdateAccessProfile (AxisDBAccessProfile accessProfile, CancellationToken token);
    ValueTask<AxisDBAccessProfile> GetAccessProfile(string uid, string deviceUid, CancellationToken token);
    ValueTask<AxisDBAccessProfile> GetAccessProfile(Expression<Func<AxisDBAccessProfile, bool>> predicate, CancellationToken token);

    ValueTask ClearCredentials(string deviceUid, CancellationToken token);
    ValueTask<List<AxisDBCredential>> GetAllCredentials(string deviceUid, CancellationToken token);
    ValueTask DeleteCredential( string uid, string deviceUid, CancellationToken token);
    /// <summary>
    /// The parameter named accessProfile carries an AxisDBCredential.
    /// </summary>
    ValueTask UpdateCredential(AxisDBCredential accessProfile, CancellationToken token);
    ValueTask<AxisDBCredential> GetCredential(string uid, string deviceUid, CancellationToken token);
    ValueTask<AxisDBCredential> GetCredential(Expression<Func<AxisDBCredential,bool>> predicate, CancellationToken token);
}
