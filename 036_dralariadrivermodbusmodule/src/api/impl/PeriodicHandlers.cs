/*
 * Keeps stream handlers by key and, on each tick of a millisecond timer, writes every registered
 * handler into a channel for some reader to run. The dictionary is concurrent, so handlers may be
 * added or removed while Handle loops.
 */
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.interfaces;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Threading.Channels;

namespace dralaria.driver.modbus.module.api.impl;

public sealed class PeriodicHandlers : IAsyncPeriodicHandlers<string, IStreamHandler<IIxrarenModel>>, IAsyncHandler
{
    private ChannelWriter<IStreamHandler<IIxrarenModel>> _writer;
    private uint _interval;
    private ILogger _logger;

    internal ConcurrentDictionary<string, IStreamHandler<IIxrarenModel>> Handlers;

    public PeriodicHandlers(ChannelWriter<IStreamHandler<IIxrarenModel>> writer, uint interval, ILogger logger)
    {
        _writer = writer;
        _interval = interval;
        _logger = logger;
        Handlers = new();
    }

    public void AddHandler(string key, IStreamHandler<IIxrarenModel> handler)
    {
        // Assigning by key replaces any handler already stored under that key instead of throwing.
        Handlers[key] = handler;
        _logger.LogDebug(Driver.LogId, "Periodic handler was added. Key: {0}", key);
    }

    public bool RemoveHandler(string key)
    {
        var result = Handlers.Remove(key, out _);
        if (result) _logger.LogDebug(Driver.LogId, "Periodic handler was removed. Key: {0}", key);
        return result;
    }

    public async Task Handle(CancellationToken token)
    {
        using var timer = new PeriodicTimer(TimeSpan.FromMilliseconds(_interval));
        while (await timer.WaitForNextTickAsync(token))
        {
            // An empty set at any tick ends the loop for good; handlers added later wait until
            // Handle is called again.
            if (!Handlers.Values.Any()) break;
            foreach (var handler in Handlers.Values) await _writer.WriteAsync(handler, token);
        }
    }
}
