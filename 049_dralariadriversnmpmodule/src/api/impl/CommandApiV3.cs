/*
 * Sends SNMPv3 get, set and bulk-walk requests to the device named in the connection settings and
 * turns the replies into API results. Each request first rejects an authentication key shorter
 * than eight characters. It then builds authentication and privacy providers from the v3 settings,
 * sends a discovery message and passes the returned report into the real request. Walk runs the
 * bulk requests in a background task that writes results into a bounded channel, and an async
 * iterator reads them out to the caller. ErrorException failures are logged and turned into an
 * error result instead of being thrown.
 */
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.consts;
using dralaria.driver.snmp.module.utils;
using dralaria.lib.snmp.module.utils;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Variable = Lextm.SharpSnmpLib.Variable;

namespace dralaria.driver.snmp.module.api.impl;

/// <summary>
/// Receives options, logger and localizer through its primary constructor, and also passes the
/// options to BaseCommandApi.
/// </summary>
internal class CommandApiV3(
    IOptions<SnmpOptions> options,
    ILogger<CommandApiV3> logger,
    IStringLocalizer<CommandApiV3> localizer
 ) : BaseCommandApi(options), ICommandApiV3
{
    private readonly IOptions<SnmpOptions> _options = options;
    private readonly ILogger<CommandApiV3> _logger = logger;
    private readonly IStringLocalizer<CommandApiV3> _localizer = localizer;

    /// <inheritdoc />
    public async Task<IApiResult<IList<Variable>>> Get(RootSettings rootSettings, IList<Variable> variables, CancellationToken token)
    {
        try
        {
            (string userName, var _, var _, var authKey, var privKey) = rootSettings.SnmpV3Settings;
            var ipAddress = rootSettings.ConnectionSettings.IpAddress;
            var port = rootSettings.ConnectionSettings.PollingPort;
            var version = rootSettings.ConnectionSettings.Version;
            // A key under eight characters ends the call with an error result whose code is -1
            // before any network traffic, so a seven-character key never reaches discovery.
            if (authKey.Length < 8)
                return new ApiResult<IList<Variable>>(default, default, _localizer.GetShortPasswordMsg(), -1);
            var authenticationProvider = rootSettings.SnmpV3Settings.GetAuthenticationProvider(authKey);
            var privacyProvider = rootSettings.SnmpV3Settings.GetPrivacyProvider(authenticationProvider, privKey);
            // The discovery exchange fetches the agent's report, which the request takes as its
            // last argument. If the reply is not a ReportMessage, the cast throws, and that
            // exception is not caught here.
            var discovery = Messenger.GetNextDiscovery(SnmpType.GetRequestPdu);
            var endpoint = new IPEndPoint(ipAddress, port);
            var report = (ReportMessage)await discovery.GetResponseAsync(endpoint, token);
            var getRequest = new GetRequestMessage((Lextm.SharpSnmpLib.VersionCode)version, Messenger.NextMessageId, Messenger.NextRequestId, new OctetString(userName), new OctetString(string.Empty), variables, privacyProvider, Messenger.MaxMessageSize, report);
            var responseMessage = await getRequest.GetResponseAsync(endpoint, token);
            return responseMessage.Variables().AsApiResult(_localizer);
        }
        catch (ErrorException e)
        {
            // Every exception gathered in the ErrorException is logged on its own before the body
            // is converted, so the caller gets a result rather than an exception.
            foreach (var ex in e.All())
                _logger.LogError(Driver.LogId, ex, "SNMPv3 get error");
            return e.Body.AsErrorApiResult<IList<Variable>>(_localizer);
        }
    }

    /// <inheritdoc />
    public async Task<IApiResult<IList<Variable>>> Set(RootSettings rootSettings, IList<Variable> variables, CancellationToken token)
    {
        // Set follows Get step for step; only the discovery PDU type and the request message class
        // differ.
        try
        {
            (string userName, var _, var _, var authKey, var privKey) = rootSettings.SnmpV3Settings;
            var ipAddress = rootSettings.ConnectionSettings.IpAddress;
            var port = rootSettings.ConnectionSettings.PollingPort;
            var version = rootSettings.ConnectionSettings.Version;
            if (authKey.Length < 8)
                return new ApiResult<IList<Variable>>(default, default, _localizer.GetShortPasswordMsg(), -1);
            var authenticationProvider = rootSettings.SnmpV3Settings.GetAuthenticationProvider(authKey);
            var privacyProvider = rootSettings.SnmpV3Settings.GetPrivacyProvider(authenticationProvider, privKey);
            var discovery = Messenger.GetNextDiscovery(SnmpType.SetRequestPdu);
            var endpoint = new IPEndPoint(ipAddress, port);
            var report = (ReportMessage)await discovery.GetResponseAsync(endpoint, token);
            var setRequest = new SetRequestMessage((Lextm.SharpSnmpLib.VersionCode)version, Messenger.NextMessageId, Messenger.NextRequestId, new OctetString(userName), new OctetString(string.Empty), variables, privacyProvider, Messenger.MaxMessageSize, report);
            var responseMessage = await setRequest.GetResponseAsync(endpoint, token);
            return responseMessage.Variables().AsApiResult(_localizer);
        }
        catch (ErrorException e)
        {
            foreach (var ex in e.All())
                _logger.LogError(Driver.LogId, ex, "SNMPv3 set error");
            return e.Body.AsErrorApiResult<IList<Variable>>(_localizer);
        }
    }

    /// <inheritdoc />
    public async IAsyncEnumerable<IApiResult<Variable>> Walk(RootSettings rootSettings, ObjectIdentifier oid, WalkMode mode, [EnumeratorCancellation] CancellationToken token)
    {
        // The channel holds MaxRepititions results, so the producer waits once that many are
        // unread.
        var channel = Channel.CreateBounded<IApiResult<Variable>>(_options.Value.MaxRepititions);
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        // The producer starts before the first read and uses the linked token, so cancelling
        // either the caller's token or cts stops it.
        var task = walk(channel.Writer, rootSettings, oid, mode, cts.Token);
        try
        {
            await foreach (var result in channel.Reader.ReadAllAsync(token))
                yield return result;
        }
        finally
        {
            // Releases the producer if the consumer stops reading before the walk ends.
            cts.Cancel();
        }
        // Reached only when reading ends normally. Awaiting here rethrows any non-ErrorException
        // from the producer, because its finally completed the channel without passing on an
        // error.
        await task;
    }

    /// <summary>
    /// Produces results for Walk. Every result, including an error result, goes to the writer, and
    /// the writer is completed on every exit path.
    /// </summary>
    private async Task walk(ChannelWriter<IApiResult<Variable>> writer, RootSettings rootSettings, ObjectIdentifier oid, WalkMode mode, CancellationToken token)
    {
        try
        {
            var ipAddress = rootSettings.ConnectionSettings.IpAddress;
            var port = rootSettings.ConnectionSettings.PollingPort;
            var version = rootSettings.ConnectionSettings.Version;
            (var userName, var _, var _, var authKey, var privKey) = rootSettings.SnmpV3Settings;
            // The Seed value becomes the prefix tested in WithinSubtree mode.
            var mask = rootSettings.DownloadConfigSettings.Seed;
            var maxRepetitions = _options.Value.MaxRepititions;
            if (authKey.Length < 8)
            {
                // Written without a token; as the first write into an empty channel it finds room
                // whenever the capacity is at least one.
                await writer.WriteAsync(new ApiResult<Variable>(default, default, _localizer.GetShortPasswordMsg(), -1), default);
                return;
            }
            var authenticationProvider = rootSettings.SnmpV3Settings.GetAuthenticationProvider(authKey);
            var privacyProvider = rootSettings.SnmpV3Settings.GetPrivacyProvider(authenticationProvider, privKey);
            var endpoint = new IPEndPoint(ipAddress, port);
            var community = new OctetString(userName);
            var context = new OctetString(string.Empty);
            var discovery = Messenger.GetNextDiscovery(SnmpType.GetRequestPdu);
            var report = (ReportMessage)await discovery.GetResponseAsync(endpoint, token);

            var variable = new Variable(oid);
            // The first batch starts from the requested oid and uses the discovery report. Later
            // batches pass the message returned by the previous call in its place.
            var (hasNext, next, message) = await BulkHasNextAsync(version, endpoint, community, context, variable, maxRepetitions, privacyProvider, report, token).ConfigureAwait(false);
            // The trailing dot keeps siblings out: with Seed 1.3.6.1.2.1.1 the prefix is
            // "1.3.6.1.2.1.1.", which 1.3.6.1.2.1.1.5.0 matches but 1.3.6.1.2.1.10.1 does not.
            var subTreeMask = string.Format(CultureInfo.InvariantCulture, "{0}.", mask);
            while (hasNext)
            {
                foreach (var item in next)
                {
                    // An EndOfMibView value ends the walk before the subtree test, and neither it
                    // nor any later item in the batch is written.
                    var id = item.Id.ToString();
                    // isEndOfMibView
                    if (item.Data.TypeCode == SnmpType.EndOfMibView)
                        return;
                    // The first OID outside the prefix stops the whole walk, not just the current
                    // batch.
                    if (mode == WalkMode.WithinSubtree && !id.StartsWith(subTreeMask, StringComparison.Ordinal))
                        return;
                    var result = new ApiResult<Variable>(item);
                    await writer.WriteAsync(result, token);
                }
                // The last variable of the batch becomes the starting point of the next bulk
                // request.
                variable = next[^1];
                (hasNext, next, message) = await BulkHasNextAsync(version, endpoint, community, context, variable, maxRepetitions, privacyProvider, message, token).ConfigureAwait(false);
            }
        }
        catch (ErrorException e)
        {
            foreach (var ex in e.All())
                _logger.LogError(Driver.LogId, ex, "SNMPv3 walk error");
            var apiResult = e.Body.AsErrorApiResult<Variable>(_localizer);
            await writer.WriteAsync(apiResult, token);
        }
        finally
        {
            // Completing the writer ends the consumer's ReadAllAsync loop, whether the walk
            // finished, returned early or failed.
            writer.TryComplete();
        }
    }
}
