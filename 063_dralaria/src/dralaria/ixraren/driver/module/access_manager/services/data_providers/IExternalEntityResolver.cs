/*
 * Looks up local persons, departments, levels and timezones by the identifier an external device
 * uses, scoped by device uid. Each lookup may complete with null.
 */
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.access_manager.services.data_providers;

interface IExternalEntityResolver
{
    ValueTask<Person?>FindPersonByExternal           (string deviceUid, string externalId, CancellationToken token);
    ValueTask<Department?>FindDepartmentByExternal   (string deviceUid, string externalId, CancellationToken token);
    ValueTask<Level?>FindLevelByExternal             (string deviceUid, string externalId, CancellationToken token);
    ValueTask<Timezone?>FindTimezoneByExternal       (string deviceUid, string externalId, CancellationToken token);
}
