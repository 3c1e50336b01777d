/*
 * Declares the Entity Framework Core store behind the driver, mostly keyed by device serial
 * number. It covers devices, face picture libraries, several kinds of link records, and id
 * counters for timezones and persons, plus schema migration. Timezone ids come back as uint, while
 * person ids come back as strings.
 */
using dralaria.driver.hikvision.acs.module.models;
using System.Linq.Expressions;
using dralaria.driver.hikvision.acs.module.services.db;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.hikvision.acs.module.interfaces;

internal interface IHikvisionRepository
{
    Task AddDevice(string serialNumber, CancellationToken token);
    Task AddFacePictureLib(HikFacePictureLibrary library, CancellationToken token);
    Task DeleteFacePictureLibs(string serial, CancellationToken token);
    Task<HikFacePictureLibrary> GetFacePictureLib(string serialNumber, Expression<Func<HikFacePictureLibrary, bool>> predicate, CancellationToken token);
    /// <summary>
    /// setSelector picks which DbSet of HikvisionAcsContext to use, so these generic methods serve
    /// every link table. IDeviceContextLink is required on the methods that also take a serial.
    /// </summary>
    Task<T> GetLink<T>(Func<HikvisionAcsContext, DbSet<T>> setSelector, string serial, Expression<Func<T, bool>> predicate, CancellationToken token) where T : class, IDeviceContextLink;
    Task<TLink> UpdateLink<TLink, TKey>(Func<HikvisionAcsContext, DbSet<TLink>> setSelector, HikLink<TKey> hikLink, CancellationToken token) where TLink : HikLink<TKey>;
    Task DeleteLink<T>(Func<HikvisionAcsContext, DbSet<T>> setSelector, T link, CancellationToken token) where T : class;
    Task DeleteLinks<T>(Func<HikvisionAcsContext, DbSet<T>> setSelector, string serial, CancellationToken token) where T : class, IDeviceContextLink;
    Task<uint> GetNextTZId(string serial, CancellationToken token);
    Task<string> GetNextPersonId(string serial, CancellationToken token);
    Task ResetPersonId(string serial, CancellationToken token);
    Task Migrate(CancellationToken token);
}
