/*
 * Sends SNMP v1/v2 requests to the device named in the root settings: Get reads with the public
 * community, Set writes with the private community, and Walk streams successive variables. Each
 * request builds an endpoint from the connection address and polling port, and casts the
 * configured version to the library's version code. Library ErrorExceptions are logged with one
 * entry per inner exception and are returned as localized error results instead of being thrown.
 * Walk runs a private producer that fills a bounded channel while the caller's enumeration drains
 * it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Lextm.SharpSnmpLib;
using Microsoft.Extensions.Options;
using Lextm.SharpSnmpLib.Messaging;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.utils;
using dralaria.driver.snmp.module.consts;
using System.Globalization;
using System.Threading.Channels;

namespace dralaria.driver.snmp.module.api.impl;

internal class CommandApiV1 : BaseCommandApi, ICommandApiV1
{
    public CommandApiV1(IOptions<SnmpOptions> options
        , ILogger<CommandApiV1> logger
        , IStringLocalizer<CommandApiV1> localizer) : base(options)
    {
        // The options are kept so Walk can size its channel from MaxRepititions.
        _options = options; _logger = logger; _localizer = localizer;
    }

    private IOptions<SnmpOptions> _options;
    private ILogger<CommandApiV1> _logger;
    private IStringLocalizer<CommandApiV1> _localizer;

    public virtual async Task<IApiResult<IList<Variable>>> Get(RootSettings rootSettings, IList<Variable> variables, CancellationToken token)
    {
        var ipa = rootSettings.ConnectionSettings.IpAddress;
        var port = rootSettings.ConnectionSettings.PollingPort;
        var version = rootSettings.ConnectionSettings.Version;
        var pubCommunity = rootSettings.SnmpV1V2Settings.PublicCommunity;
        try
        {
            var endpoint = new IPEndPoint(ipa, port);
            var community = new OctetString(pubCommunity);
            var result = await Messenger.GetAsync(
                (Lextm.SharpSnmpLib.VersionCode)version, endpoint, community
                , variables, token);

            return result.AsApiResult(_localizer);
        }
        catch (ErrorException exception)
        {
            // exception.All() yields every exception to log, so one failure can produce several
            // log entries; the failure's Body then becomes the returned error result.
            foreach (var e in exception.All()) _logger.LogError(Driver.LogId, e, "SNMPv1-2 get error");
            return exception.Body.AsErrorApiResult<IList<Variable>>(_localizer);
        }
    }

    public virtual async Task<IApiResult<IList<Variable>>> Set(RootSettings rootSettings, IList<Variable> variables, CancellationToken token)
    {
        var ipa = rootSettings.ConnectionSettings.IpAddress;
        var port = rootSettings.ConnectionSettings.PollingPort;
        var version = rootSettings.ConnectionSettings.Version;
        // Writes use the private community, while Get and Walk use the public one.
        var priCommunity = rootSettings.SnmpV1V2Settings.PrivateCommunity;
        try
        {
            var endpoint = new IPEndPoint(ipa, port);
            var community = new OctetString(priCommunity);
            var result = await Messenger.SetAsync(
                (Lextm.SharpSnmpLib.VersionCode)version, endpoint, community
                , variables, token);
            return result.AsApiResult(_localizer);
        }
        catch (ErrorException exception)
        {
            foreach (var e in exception.All()) _logger.LogError(Driver.LogId, e, "SNMPv1-2 set error");
            return exception.Body.AsErrorApiResult<IList<Variable>>(_localizer);
        }
    }

    public async IAsyncEnumerable<IApiResult<Variable>> Walk(RootSettings rootSettings, ObjectIdentifier oid, WalkMode mode, [EnumeratorCancellation] CancellationToken token)
    {
        // MaxRepititions sets how many results the producer can queue ahead of the consumer; a
        // value below 1 makes CreateBounded throw.
        var writer = Channel.CreateBounded<IApiResult<Variable>>(_options.Value.MaxRepititions);
        // The linked source lets this method stop the producer when enumeration ends, as well as
        // when the caller's token is cancelled.
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        var task = walk(writer, rootSettings, oid, mode, cts.Token);
        var reader = writer.Reader.ReadAllAsync(token);
        // Cancelling in finally interrupts the producer's pending request or write once reading
        // stops, including when the consumer leaves the loop early.
        try { await foreach (var e in reader) yield return e; }
        finally { cts.Cancel(); }
        // Awaiting the producer after the channel is drained lets any exception it raised, such as
        // cancellation, reach the caller.
        await task;
    }

    private async Task walk(ChannelWriter<IApiResult<Variable>> writer, RootSettings rootSettings, ObjectIdentifier oid, WalkMode mode, CancellationToken token)
    {
        var ipa = rootSettings.ConnectionSettings.IpAddress;
        var port = rootSettings.ConnectionSettings.PollingPort;
        var version = rootSettings.ConnectionSettings.Version;
        var pubCommunity = rootSettings.SnmpV1V2Settings.PublicCommunity;
        var seed = rootSettings.DownloadConfigSettings.Seed;
        var endpoint = new IPEndPoint(ipa, port);
        var community = new OctetString(pubCommunity);
        // tableV marks the starting request; the first pass recognises it by comparing
        // tuple.current with it.
        var tableV = new Variable(oid);
        var current = tableV;
        // The subtree test uses the configured download seed, not oid. A seed of 1.3.6.1.2.1.2
        // gives the mask 1.3.6.1.2.1.2., which accepts 1.3.6.1.2.1.2.2.1 but stops at
        // 1.3.6.1.2.1.3.1, and the trailing dot also rejects 1.3.6.1.2.1.20.
        var subTreeMask = string.Format(CultureInfo.InvariantCulture, "{0}.", seed);
        var tuple = (nextExist: false, current);
        // The finally below completes the channel on every exit, including early returns and
        // cancellation, so the consumer's ReadAllAsync ends instead of waiting.
        try
        {
            // Each later pass writes the variable fetched by the previous pass and then asks for
            // the one after it; the loop runs again only while HasNextAsync reports that another
            // exists.
            do
            {
                if (tuple.current == tableV) // first loop
                    tuple = await HasNextAsync(version, endpoint, community, current, token).ConfigureAwait(false);
                else
                {
                    // A null variable ends the walk without writing anything more.
                    if (tuple.current is null) return; // end of loop
                    if (mode == WalkMode.WithinSubtree
                        && !tuple.current.Id.ToString().StartsWith(subTreeMask, StringComparison.Ordinal))
                        return; // walk out of subtree
                    var item = new ApiResult<Variable>(tuple.current);
                    // WriteAsync waits while the channel is full, so the walk advances no faster
                    // than the consumer reads.
                    await writer.WriteAsync(item, token);
                    tuple = await HasNextAsync(version, endpoint, community, tuple.current, token).ConfigureAwait(false);
                }
            } while (tuple.nextExist);
        }
        catch (ErrorException exception)
        {
            foreach (var e in exception.All()) _logger.LogError(Driver.LogId, e, "SNMPv1 walk error");
            var item = exception.Body.AsErrorApiResult<Variable>(_localizer);
            // The error reaches the consumer as the last stream item, after any variables already
            // written.
            await writer.WriteAsync(item, token);
        }
        finally { writer.TryComplete(); }
    }
}
