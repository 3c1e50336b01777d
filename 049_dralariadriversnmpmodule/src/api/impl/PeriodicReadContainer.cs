/*
 * Runs one ReadVariablesContainer on a fixed timer, doing one read pass every interval seconds.
 * Any exception from a pass is logged and swallowed so that polling continues. The loop ends when
 * the token is cancelled or the container is found empty.
 */
using System.Collections.Concurrent;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.consts;
using Lextm.SharpSnmpLib;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.snmp.module.api.impl;

internal class PeriodicReadContainer : IAsyncHandler
{
    private ReadVariablesContainer _container;
    private double _interval;
    private ILogger _logger;

    public PeriodicReadContainer(ReadVariablesContainer readVariablesContainer, double interval, ILogger logger)
    {
        _container = readVariablesContainer;
        _interval = interval;
        _logger = logger;
    }

    internal ConcurrentDictionary<string, Variable> Container => _container;

    public async Task Handle(CancellationToken token)
    {
        using var timer = new PeriodicTimer(TimeSpan.FromSeconds(_interval));
        while (await timer.WaitForNextTickAsync(token))
        {
            // An empty container means its last OID was deleted, so the loop ends instead of
            // ticking idle.
            if (_container.IsEmpty)
                break;

            try
            {
                await _container.Handle(token);
            }
            catch (Exception e)
            {
                _logger.LogWarning(Driver.LogId, e, "Periodic handler error. Interval: {0}", _interval);
            }
        }
    }
}
