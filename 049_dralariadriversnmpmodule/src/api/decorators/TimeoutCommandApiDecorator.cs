/*
 * Wraps another ICommandApi and limits each Get, Set and Walk by timeouts read from SnmpOptions,
 * forwarding every call to the inner instance with a token linked to the caller's. Get and Set
 * cancel the linked source after GetSetTimeout. Walk hands the source and WalkTimeout to a
 * watchdog that is stopped and reset around each yielded item. A callback registered on the linked
 * token writes an information log with the configured timeout when that token is canceled.
 */
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.consts;
using dralaria.lib.driver.utility;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.snmp.module.api.decorators;

internal class TimeoutCommandApiDecorator : ICommandApi
{
    private ICommandApi _inner;
    private IOptions<SnmpOptions> _options;
    private ILogger<LoggingCommandApiDecorator> _logger;
    public TimeoutCommandApiDecorator(ICommandApi inner, IOptions<SnmpOptions> options, ILogger<LoggingCommandApiDecorator> logger)
    {
        _inner = inner;
        _options = options;
        _logger = logger;
    }

    public async Task<IApiResult<IList<Variable>>> Get(RootSettings rootSettings, IList<Variable> variables, CancellationToken token)
    {
        // Linking keeps the caller's cancellation in force while letting this decorator add its
        // own deadline; the source is disposed when the method returns.
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        var registration = cts.Token.Register(() => LogGetTimeout());
        try
        {
            // For example, a GetSetTimeout of five seconds cancels the inner call's token five
            // seconds after this line unless the call completes first.
            cts.CancelAfter(_options.Value.GetSetTimeout);
            return await _inner.Get(rootSettings, variables, cts.Token);
        }
        finally
        {
            // Disposing the registration keeps the log callback from running once the call has
            // finished.
            registration.Dispose();
        }
    }

    public async Task<IApiResult<IList<Variable>>> Set(RootSettings rootSettings, IList<Variable> variables, CancellationToken token)
    {
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        var registration = cts.Token.Register(() => LogSetTimeout());
        try
        {
            cts.CancelAfter(_options.Value.GetSetTimeout);
            return await _inner.Set(rootSettings, variables, cts.Token);
        }
        finally
        {
            registration.Dispose();
        }
    }

    public async IAsyncEnumerable<IApiResult<Variable>> Walk(RootSettings rootSettings, ObjectIdentifier oid, WalkMode mode, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        var registration = cts.Token.Register(() => LogWalkTimeout());
        try
        {
            using var watchdog = WatchdogCancellationToken.Start(cts, _options.Value.WalkTimeout);
            // await using disposes the inner enumerator even if the walk is canceled or the
            // consumer stops early.
            await using var enumerator = _inner.Walk(rootSettings, oid, mode, cts.Token).GetAsyncEnumerator();
            while (await enumerator.MoveNextAsync())
            {
                IApiResult<Variable> current = enumerator.Current;
                // Stop runs before the item goes to the consumer, and Reset runs only when the
                // consumer asks for the next one, so the watchdog calls bracket the consumer's
                // work.
                watchdog.Stop();
                yield return current;
                watchdog.Reset();
            }
        }
        finally
        {
            registration.Dispose();
        }
    }

    private void LogGetTimeout()
    {
        _logger.LogInformation(Driver.LogId, "Get timed out. Timeout: {time}", _options.Value.GetSetTimeout);
    }

    private void LogSetTimeout()
    {
        _logger.LogInformation(Driver.LogId, "Set timed out. Timeout: {time}", _options.Value.GetSetTimeout);
    }

    private void LogWalkTimeout()
    {
        _logger.LogInformation(Driver.LogId, "Walk timed out. Timeout: {time}", _options.Value.WalkTimeout);
    }
}
