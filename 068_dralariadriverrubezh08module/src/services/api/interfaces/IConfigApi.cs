/*
 * Applies configuration: BCP settings are streamed as several results, while TCO and SU setup each
 * return one result.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;

namespace dralaria.driver.rubezh_08.module.services.api.interfaces;

public interface IConfigApi
{
    IAsyncEnumerable<SetupConfigResult> SetupBcpSettings(CancellationToken token);
    ValueTask<SetupConfigResult> SetupTcoSettings(ITcoUnit tcoUnit, CancellationToken token);
    ValueTask<SetupConfigResult> SetupSuSettings(ISuUnit suUnit, CancellationToken token);
}
