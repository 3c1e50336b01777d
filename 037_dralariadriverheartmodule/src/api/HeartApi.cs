/*
 * Drives a set of terminals through a single client connection built from the constructor's
 * settings, and keeps a repository in step with what the terminals accept. Serve opens the
 * connection, then polls each terminal's module type every five seconds and streams a state object
 * for each. DownloadConfiguration pings each terminal, then streams and saves the device it
 * reports. The command methods run one client call on a worker thread and turn its numeric result
 * into a CommandResult, and card changes reach the repository only when the terminal reports
 * success. A shared one-slot semaphore serializes GetModuleType calls.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.heart.module.api.interfaces;
using dralaria.driver.heart.module.consts;
using dralaria.driver.heart.module.extensions;
using dralaria.driver.heart.module.models;
using dralaria.driver.heart.module.models.third;
using dralaria.driver.heart.module.services.repository.interfaces;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace dralaria.driver.heart.module.api;

public class HeartApi(
    ILogger logger,
    IHeartClientFactory clientFactory,
    IHeartRepository repository,
    ConnectionSettings connectionSettings,
    HeartOptions options) : IHeartApi, IDisposable
{
    private readonly ILogger _logger = logger;
    /// <summary>
    /// The client is created once, at construction, and every method shares it; Dispose releases
    /// it.
    /// </summary>
    private readonly IHeartClient _client = clientFactory.CreateClient(connectionSettings, options);
    private readonly IHeartRepository _repository = repository;
    private readonly HeartOptions _options = options;
    /// <summary>
    /// One-slot semaphore, so only one GetModuleType call runs at a time, whether it comes from
    /// Serve or from DownloadConfiguration.
    /// </summary>
    private readonly SemaphoreSlim _moduleTypeLock = new(1, 1);
    private bool _disposed = false;

    public async IAsyncEnumerable<object> Serve(IEnumerable<byte> terminals, [EnumeratorCancellation] CancellationToken token)
    {
        // A connection still open from an earlier run is closed and given ten seconds before
        // reopening, and cancellation can cut that wait short.
        if (_client.IsConnected)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "Attempting to close previous client connection. Result: {result}", _client.CloseConnection());
            await Task.Delay(TimeSpan.FromSeconds(10), token);
        }

        var openResult = _client.OpenConnection();
        _logger.LogDebug(DriverConst.LOG_ID, "Client connection result: {result}", openResult);

        // A zero or negative result means the session did not open, so the stream throws before
        // yielding anything.
        if (openResult <= 0)
            throw new InvalidOperationException("TCP session is not open.");

        // The first item tells the consumer the connection is up, before any terminal is polled.
        yield return new RootConnectionState(true);

        // Polls without end, stopping only on cancellation or an exception. With three terminals,
        // each round yields three states and then waits five seconds.
        while (true)
        {
            foreach (var terminalId in terminals)
            {
                token.ThrowIfCancellationRequested();

                await _moduleTypeLock.WaitAsync(token);
                StructModuleType module;
                try
                {
                    // The timeout option is cut to whole seconds, so 2.5 seconds becomes 2.
                    module = _client.GetModuleType(terminalId, (int)_options.Timeout.TotalSeconds);
                }
                finally
                {
                    _moduleTypeLock.Release();
                }

                // This module name marks a lost session, and throwing ends the stream. A new Serve
                // call starts by closing and reopening the connection.
                if (module.ModuleName == "TCP_Error")
                    throw new InvalidOperationException("TCP session is closed.");

                yield return module.ToInternalState(_logger, terminalId);
            }

            await Task.Delay(5000, token);
        }
    }

    public async IAsyncEnumerable<InternalDevice> DownloadConfiguration(IEnumerable<byte> terminals, [EnumeratorCancellation] CancellationToken token)
    {
        foreach (var terminalId in terminals)
        {
            token.ThrowIfCancellationRequested();

            // A negative ping result counts as failure, and one retry follows after 200 ms.
            var execResult = _client.PingTerminal(terminalId, 20);
            if (execResult < 0)
            {
                await Task.Delay(200, token);
                execResult = _client.PingTerminal(terminalId, 20);
            }

            // After two failed pings the terminal is skipped, and the connection is closed and
            // reopened before the next terminal.
            if (execResult < 0)
            {
                _logger.LogWarning("Terminal {Id} is offline (Ping error: {Error}). Skipping.", terminalId, execResult);
                _client.CloseConnection();
                await Task.Delay(200, token);
                _client.OpenConnection();
                continue;
            }
            
            await Task.Delay(200, token);

            await _moduleTypeLock.WaitAsync(token);
            StructModuleType module;
            try
            {
                module = _client.GetModuleType(terminalId, 20);
            }
            finally
            {
                _moduleTypeLock.Release();
            }

            // A null result yields and saves nothing for this terminal.
            var terminal = module.ToInternalDevice(_logger, terminalId);
            if (terminal != null)
            {
                // The device is yielded before it is saved, so the save runs only when the
                // consumer asks for the next item.
                yield return terminal.Value;
                await _repository.UpdateTerminal(terminal.Value.ToDbModel(), token);
            }
            await Task.Delay(200, token);
        }
    }

    public async Task<CommandResult> SynchronizeDateTime(byte terminalNumber, CancellationToken token)
    {
        var result = await Task.Run(() =>
        {
            token.ThrowIfCancellationRequested();
            return _client.SynchronizeDateTime(terminalNumber, 5);
        }, token);

        _logger.LogDebug(DriverConst.LOG_ID, "Date time synchronization result for terminal {terminal}: {result}", terminalNumber, result);

        // Only a zero result counts as success here, while the card methods expect 1.
        return new CommandResult(result == 0);
    }

    public async Task<CommandResult> ControllDoor(byte terminalId, int command, CancellationToken token)
    {
        var result = await Task.Run(() =>
        {
            token.ThrowIfCancellationRequested();
            return _client.ControllDoor(terminalId, command);
        }, token);

        _logger.LogDebug(DriverConst.LOG_ID, "Door command '{command}' returned: {result}", command, result);

        return new CommandResult(result == 0);
    }

    public async Task<CommandResult> UploadPerson(byte terminalNumber, Person person, CancellationToken token)
    {
        var cards = person.GetCards();

        var allResults = new List<bool>();

        foreach (var card in cards)
        {
            token.ThrowIfCancellationRequested();
            var result = await Task.Run(() =>
            {
                return _client.AddAccessCard(terminalNumber, card);
            }, token);

            _logger.LogDebug(DriverConst.LOG_ID, "Upload access card '{card}' returned: {result}", card.AccessCardNo, result);

            // Only a result of 1 counts as added, and only then is the card stored in the
            // repository under this terminal.
            var isAdded = result == 1;

            if (isAdded)
            {
                var dbCard = card.ToDbModel(terminalNumber);
                await _repository.UpdateCard(terminalNumber, dbCard, token);
            }
            
            allResults.Add(isAdded);
        }

        // Success needs every card to succeed. A person with no cards leaves the list empty, and
        // All then returns true.
        return new CommandResult(allResults.All(r => r));
    }

    public async Task<CommandResult> DeletePerson(byte terminalNumber, Person person, CancellationToken token)
    {
        var cards = person.GetCards();

        var allResults = new List<bool>();

        foreach (var card in cards)
        {
            token.ThrowIfCancellationRequested();
            var result = await Task.Run(() =>
            {
                return _client.DeleteAccessCard(terminalNumber, card.AccessCardNo);
            }, token);

            _logger.LogDebug(DriverConst.LOG_ID, "Delete access card '{card}' returned: {result}", card.AccessCardNo, result);

            // Mirrors UploadPerson: the repository entry is removed only when the terminal returns
            // 1.
            var isDeleted = result == 1;

            if (isDeleted)
            {
                await _repository.DeleteCard(terminalNumber, card.AccessCardNo, token);
            }

            allResults.Add(isDeleted);
        }

        return new CommandResult(allResults.All(r => r));
    }

    public async ValueTask CleanData(byte terminalNumber, CancellationToken token)
    {
        _logger.LogInformation(DriverConst.LOG_ID, "Terminal {number} : clean data", terminalNumber);

        // ToListAsync buffers every repository card for the terminal first, so the deletes below
        // work through a fixed list.
        foreach (var data in await _repository.GetCardsByTerminal(terminalNumber, token).ToListAsync(token))
        {
            // This call runs on the calling thread rather than through Task.Run. A failed delete
            // is only logged and leaves the repository entry in place.
            var result = _client.DeleteAccessCard(terminalNumber, data.Card);

            if (result == 1)
                await _repository.DeleteCard(terminalNumber, data.Card, token);
            else
                _logger.LogWarning(DriverConst.LOG_ID, "Failed to delete card {card} from terminal {number}", data.Card, terminalNumber);
        }
    }

    public void Dispose()
    {
        // The flag makes repeated calls harmless, while SuppressFinalize still runs on each call.
        if (!_disposed)
        {
            _client.Dispose();
            _moduleTypeLock.Dispose();
            _disposed = true;
        }
        GC.SuppressFinalize(this);
    }
}
