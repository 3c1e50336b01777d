/*
 * Base for packet transports: DoCommandAsync runs the subclass's tryDoCommand only while
 * Connected, and disconnects when no answer comes back.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.satel2.module.api.transport;

internal abstract class Transport
{
    internal int _MaxRepetition = 3;
    protected ILogger? _logger;

    protected Transport(int maxRepetition, ILogger logger)
    {
        _MaxRepetition = maxRepetition;
        _logger = logger;
    }

    internal async Task<SatelPacket?> DoCommandAsync(SatelPacket packet, CancellationToken token)
    {
        if (Connected)
        {
            var packetAnswer = await tryDoCommand(packet, token);
            if (packetAnswer != null)
            {
                return packetAnswer;
            }

            // A null answer means every attempt failed. Later calls log an error and return null
            // until Connect is called again.
            Disconnect();
        }
        else
        {
            _logger.LogError("DoCommandSync: Transport must be connected");
        }
        return await Task.FromResult<SatelPacket>(null);
    }

    internal abstract bool Connected { get; }

    internal abstract Task Connect(CancellationToken token);

    internal abstract void Disconnect();

    protected abstract Task<SatelPacket?> tryDoCommand(SatelPacket packet, CancellationToken token);
}
