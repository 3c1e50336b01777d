/*
 * Wraps another ICommandApi and logs each Get, Set and Walk call around the delegated call,
 * returning the inner result unchanged. Each call gets its own short tag, written into both its
 * request and response lines so they can be matched up when calls interleave. With Trace enabled
 * the lines carry OIDs and values. Otherwise only the operation and SNMP version are logged at
 * Debug. Failed responses are logged at Error.
 */
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.consts;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.snmp.module.api.decorators;

/// <summary>
/// Holds no state besides the wrapped implementation and the logger, so one instance can serve
/// concurrent calls.
/// </summary>
internal class LoggingCommandApiDecorator(ICommandApi inner, ILogger<LoggingCommandApiDecorator> logger) : ICommandApi
{
    public async Task<IApiResult<IList<Variable>>> Get(RootSettings rootSettings, IList<Variable> variables, CancellationToken token)
    {
        var version = rootSettings.ConnectionSettings.Version.ToString();
        // A fresh tag per call pairs this request line with its response line.
        var hash = RandomHash();

        // The IsEnabled check keeps the OID list from being built and joined when Trace output
        // would be dropped anyway.
        if (logger.IsEnabled(LogLevel.Trace))
        {
            var oids = variables.Select(x => x.Id.ToString());
            var oidsString = string.Join(", ", oids);
            logger.LogTrace(Driver.LogId, "Request{{{hash}}} SNMP-{version} Get. Oids: [{oids}]", hash, version, oidsString);
        }
        else
        {
            logger.LogDebug(Driver.LogId, "Request{{{hash}}} SNMP-{version} Get", hash, version);
        }

        // There is no try/catch, so an exception from the inner call propagates and no response
        // line is logged.
        var result = await inner.Get(rootSettings, variables, token);

        if (result.Success)
        {
            if (logger.IsEnabled(LogLevel.Trace))
            {
                // Result is read only on the success branch.
                var values = result.Result.Select(x => $"{x.Id} = {x.Data.ToString()}");
                var valuesString = string.Join(", ", values);
                logger.LogTrace(Driver.LogId, "Response{{{hash}}} SNMP-{version} Get success. Oids: [{values}]", hash, version, valuesString);
            }
            else
            {
                logger.LogDebug(Driver.LogId, "Response{{{hash}}} SNMP-{version} Get success", hash, version);
            }
        }
        else
        {
            logger.LogError(Driver.LogId, "Response{{{hash}}} SNMP-{version} Get failed", hash, version);
        }

        return result;
    }

    public async Task<IApiResult<IList<Variable>>> Set(RootSettings rootSettings, IList<Variable> variables, CancellationToken token)
    {
        var version = rootSettings.ConnectionSettings.Version.ToString();
        var hash = RandomHash();

        if (logger.IsEnabled(LogLevel.Trace))
        {
            // At Trace the Set request lists the values being written as well as their OIDs.
            var oids = variables.Select(x => $"{x.Id} = {x.Data.ToString()}");
            var oidsString = string.Join(", ", oids);
            logger.LogTrace(Driver.LogId, "Request{{{hash}}} SNMP-{version} Set. Oids: [{values}]", hash, version, oidsString);
        }
        else
        {
            logger.LogDebug(Driver.LogId, "Request{{{hash}}} SNMP-{version} Set", hash, version);
        }

        var result = await inner.Set(rootSettings, variables, token);

        if (result.Success)
        {
            if (logger.IsEnabled(LogLevel.Trace))
            {
                var values = result.Result.Select(x => $"{x.Id} = {x.Data.ToString()}");
                var valuesString = string.Join(", ", values);
                logger.LogTrace(Driver.LogId, "Response{{{hash}}} SNMP-{version} Set success. Oids: [{values}]", hash, version, valuesString);
            }
            else
            {
                logger.LogDebug(Driver.LogId, "Response{{{hash}}} SNMP-{version} Set success", hash, version);
            }
        }
        else
        {
            logger.LogError(Driver.LogId, "Response{{{hash}}} SNMP-{version} Set failed", hash, version);
        }

        return result;
    }

    /// <summary>
    /// EnumeratorCancellation lets a token supplied through WithCancellation reach this method and
    /// the inner Walk.
    /// </summary>
    public async IAsyncEnumerable<IApiResult<Variable>> Walk(RootSettings rootSettings, ObjectIdentifier oid, WalkMode mode, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        var version = rootSettings.ConnectionSettings.Version.ToString();
        var hash = RandomHash();

        // Walk logs its request at Debug only, with the start OID and mode but no per-item detail.
        logger.LogDebug(Driver.LogId, "Request{{{hash}}} SNMP-{version} Walk. Oid: {oid}. Mode: {mode}", hash, version, oid.ToString(), mode);

        await foreach (var response in inner.Walk(rootSettings, oid, mode, token))
        {
            // Each item is logged and then yielded in arrival order. A failed item does not end
            // this loop, which runs until the inner sequence ends.
            if (response.Success)
            {
                var variable = response.Result;

                // Successful Walk items produce log output only at Trace, with no Debug line per
                // item.
                if (logger.IsEnabled(LogLevel.Trace))
                {
                    logger.LogTrace(Driver.LogId, "Response{{{hash}}} SNMP-{version} Walk success. Oid: {values}. Value: {value}", hash, version, variable.Id, variable.Data.ToString());
                }
            }
            else
            {
                logger.LogError(Driver.LogId, "Response{{{hash}}} SNMP-{version} Walk failed. Error: {error}", hash, version, response.Error);
            }

            yield return response;
        }
    }

    internal static string RandomHash()
    {
        // The "N" format gives 32 hex digits with no hyphens. Keeping 11 gives a short random tag,
        // not derived from the request.
        return Guid.NewGuid().ToString("N")[..11];
    }
}
