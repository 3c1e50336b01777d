/*
 * Handles time zones, stored as TTimeWindow. One can be created per access point, or a set created
 * per person. Unlike access-level deletes, each delete here returns a stream of statuses.
 */
using dralaria.driver.bolid.module.api.models;
using dralaria.primitives.poco.interfaces;

using Person = dralaria.boilerplate.data.model.Person;
using AccessPoint = dralaria.boilerplate.data.model.AccessPoint;

namespace dralaria.driver.bolid.module.api.interfaces;
public interface ITimeZoneApi
{
    Task<IApiResult<TTimeWindow>> GetTimeZone(int bolidTimeZoneId, CancellationToken token);
    Task<IApiResult<TTimeWindow[]>> GetTimeZones(CancellationToken token);
    /// <summary>
    /// Builds a single time zone from one access point under the root unit.
    /// </summary>
    Task<IApiResult<TTimeWindow>> CreateTimeZone(IUnit root, AccessPoint accessPoint, CancellationToken token);
    IAsyncEnumerable<IApiResult<TTimeWindow>> CreateTimeZones(IUnit root, Person person, CancellationToken token);
    IAsyncEnumerable<IApiResult> DeleteTimeZone(TTimeWindow timeWindow, CancellationToken token);
    IAsyncEnumerable<IApiResult> DeleteTimeZoneWithLink(TTimeWindow timeWindow, CancellationToken token);
    /// <summary>
    /// Yields one status per step of removing every time zone.
    /// </summary>
    IAsyncEnumerable<IApiResult> DeleteAllTimeZones(CancellationToken token);
}
