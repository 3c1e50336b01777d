/*
 * Configures hardware objects on the Bolid side: deleting a reader's items, setting up a reader,
 * and setting up access points. The reader type is written fully qualified, and IAccessPoint is
 * aliased to the module's own interface. Each call returns only a status.
 */
using dralaria.driver.bolid.module.api.models;
using dralaria.primitives.poco.interfaces;

using Person = dralaria.boilerplate.data.model.Person;
using AccessPoint = dralaria.boilerplate.data.model.AccessPoint;

using IAccessPoint = dralaria.driver.bolid.module.interfaces.IAccessPoint;

namespace dralaria.driver.bolid.module.api.interfaces;
public interface IConfigApi
{
    Task<IApiResult> DeleteReaderItemsAsync(dralaria.driver.bolid.module.interfaces.IReader reader, CancellationToken token);
    Task<IApiResult> SetupReaderAsync(dralaria.driver.bolid.module.interfaces.IReader reader, CancellationToken token);
    /// <summary>
    /// Takes a sequence of access points even though its name is singular.
    /// </summary>
    Task<IApiResult> SetupAccessPointAsync(IEnumerable<IAccessPoint> accessPoint, CancellationToken token);
}
