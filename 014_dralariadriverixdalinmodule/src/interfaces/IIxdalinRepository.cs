/*
 * Defines asynchronous storage for devices, events, access levels and persons, each scoped by a
 * device identifier and cancellable through a token. Callers fetch, update, delete or clear
 * records per device. Every method returns a ValueTask, which should be awaited only once.
 */
using dralaria.driver.ixdalin.module.models;
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace dralaria.driver.ixdalin.module.interfaces;

public interface IIxdalinRepository
{
    #region Device

    ValueTask UpdateEvent(IxdalinDBEvent ixdalinDevice, CancellationToken token);

    ValueTask<IxdalinDBEvent> GetEvent(string uid, CancellationToken token);

    /// <summary>
    /// The string argument selects which devices are returned.
    /// </summary>
    ValueTask<List<IxdalinDBDevice>> GetAllDevices(string device, CancellationToken token);

    ValueTask UpdateDevice(IxdalinDBDevice ixdalinDevice, CancellationToken token);

    ValueTask<IxdalinDBDevice> GetDevice(string uid, string device, CancellationToken token);

    /// <summary>
    /// Clear methods remove all records of one kind for a single device UID, whereas Delete methods
    /// target a single record.
    /// </summary>
    ValueTask ClearDevices(string deviceUid, CancellationToken token);

    ValueTask DeleteDevice(IxdalinDBDevice ixdalinDevice, CancellationToken token);

    #endregion

    #region AccessLevel

    ValueTask UpdateAccessLevel(IxdalinDBAccessLevel accessLevel, CancellationToken token);

    ValueTask DeleteAccessLevel(IxdalinDBAccessLevel accessLevel, CancellationToken token);

    ValueTask<IxdalinDBAccessLevel> GetAccessLevel(string uid, string device, CancellationToken token);

    ValueTask<IxdalinDBAccessLevel> GetEverywhereAccessLevel(string device, CancellationToken token); 

    /// <summary>
    /// Takes an expression tree rather than a delegate, so a LINQ query provider can translate the
    /// condition instead of running it in memory.
    /// </summary>
    ValueTask<IxdalinDBAccessLevel> GetAccessLevel(Expression<Func<IxdalinDBAccessLevel, bool>> predicate, CancellationToken token);

    ValueTask ClearAccessLevels(string deviceUid, CancellationToken token);

    ValueTask<List<IxdalinDBAccessLevel>> GetAllAccessLevels(string deviceUid, CancellationToken token);

    #endregion

    #region Person

    ValueTask UpdatePerson(IxdalinDBPerson ixdalinPerson, CancellationToken token);

    /// <summary>
    /// Unlike DeleteDevice and DeleteAccessLevel, this removes a person by UID and device UID
    /// instead of taking the entity.
    /// </summary>
    ValueTask DeletePerson(string uid, string deviceUid, CancellationToken token);

    ValueTask<IxdalinDBPerson> GetPerson(string uid, string deviceUid, CancellationToken token);

    ValueTask<IxdalinDBPerson> GetPerson(Expression<Func<IxdalinDBPerson, bool>> predicate, CancellationToken token);

    ValueTask<List<IxdalinDBPerson>> GetAllPersons(string deviceUid, CancellationToken token);

    ValueTask ClearPersons(string deviceUid, CancellationToken token);

    #endregion
}
