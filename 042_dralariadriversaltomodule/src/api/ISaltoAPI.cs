/*
 * Defines a disposable client that downloads configuration, runs door actions by id and streams
 * data from a remote endpoint, all cancellable.
 */
using System.Net;
using System.Text;
using dralaria.driver.salto.module.api.salto_models;
using dralaria.driver.salto.module.service;

namespace dralaria.driver.salto.module.api;

public interface ISaltoAPI : IDisposable
{
    bool IsConfigLoaded { get; set; }
    Task<SaltoConfig> DownloadConfiguration(CancellationToken token);
    ValueTask<string> DoorPerformAction(string doorId, string action, CancellationToken token);

    /// <summary>
    /// Items arrive typed as object, so callers must check each item's runtime type.
    /// </summary>
    IAsyncEnumerable<object> GetData(IPEndPoint remoteEP, SaltoLastEvent lastEventInfo, Encoding encoding,
        CancellationToken cancellationToken);
}
