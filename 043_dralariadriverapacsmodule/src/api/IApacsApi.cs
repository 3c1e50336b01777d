/*
 * Declares a disposable client contract for an APACS server: connecting with settings, linking to
 * RabbitMq, polling a web API, streaming server messages and configuration objects, and running
 * unit commands.
 */
namespace dralaria.driver.apacs.module.api;

using dralaria.driver.apacs.module.models;
using dralaria.driver.apacs.module.models.responses;

public interface IApacsApi : IDisposable
{
    public ValueTask ConnectAsync(ConnectionSettings connectionSettings, CancellationToken token);

    public ValueTask SafeConnectToRabbitMq(CancellationToken token);

    public void StartWebApiPollingUntilFailure(CancellationToken token);

    /// <summary>
    /// Items are typed only as object, so callers must test each message's type.
    /// </summary>
    public IAsyncEnumerable<object> ReadMessagesFromApacsServer(CancellationToken token);

    public IAsyncEnumerable<ApacsObject> GetConfiguration(CancellationToken token);

    public ValueTask<ApacsActionResult> ExecuteCommandAsync(string unitId, string commandId, CancellationToken token);
}
