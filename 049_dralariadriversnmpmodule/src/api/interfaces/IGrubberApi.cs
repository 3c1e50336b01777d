/*
 * Downloads configuration for a unit under the given root settings. Each configuration node is
 * streamed as a separate result, and the download can be cancelled by token.
 */
using System.Collections.Generic;
using System.Threading;
using dralaria.driver.snmp.module.api.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.snmp.module.api.interfaces;

public interface IGrubberApi {
    IAsyncEnumerable<IApiResult<ConfigNode>> DownloadConfiguration(IUnit unit, RootSettings rootSettings, CancellationToken token);
}
