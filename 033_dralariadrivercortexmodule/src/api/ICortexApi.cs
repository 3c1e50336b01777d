using dralaria.driver.cortex.module.api.models;
using dralaria.driver.cortex.module.transport.models;

namespace dralaria.driver.cortex.module.api;

/// <summary>
/// Device logic of one root: listens for the panels' connections and sends them commands.
/// </summary>
public interface ICortexApi : IDisposable, IAsyncDisposable
{
   IAsyncEnumerable<ICortexEvent> StartListeningAsync(string ip, int port, int commandTimeout, CancellationToken token);

   ValueTask<CommandResponse> SetOutput(int obj, int output, bool value, CancellationToken token);

   ValueTask<CommandResponse> SetArm(int obj, ArmState value, string code, CancellationToken token);
}
