/*
 * Serves SNMPv2 requests: Get and Set go to the version 1 command API, while Walk streams
 * variables fetched in GetBulk batches. Walk starts a private producer task that writes each
 * variable, or one error result, into a bounded channel and then completes it. The public async
 * enumerator reads that channel and yields the items in order. Both sides share a linked
 * cancellation source, so stopping the enumeration also cancels the producer.
 */
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.consts;
using dralaria.driver.snmp.module.utils;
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
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace dralaria.driver.snmp.module.api.impl
{
    internal class CommandApiV2 : BaseCommandApi, ICommandApiV2
    {
        private readonly IOptions<SnmpOptions> _options;
        private readonly ILogger<CommandApiV2> _logger;
        private readonly IStringLocalizer<CommandApiV2> _localizer;
        /// <summary>
        /// Get and Set are passed to this instance unchanged.
        /// </summary>
        private readonly ICommandApiV1 _apiV1;

        public CommandApiV2(IOptions<SnmpOptions> options, ILogger<CommandApiV2> logger, IStringLocalizer<CommandApiV2> localizer, ICommandApiV1 apiV1) :
            base(options)
        {
            this._options = options;
            this._logger = logger;
            this._localizer = localizer;
            this._apiV1 = apiV1;
        }

        public Task<IApiResult<IList<Variable>>> Get(RootSettings rootSettings, IList<Variable> variables, CancellationToken token)
        {
            return this._apiV1.Get(rootSettings, variables, token);
        }

        public Task<IApiResult<IList<Variable>>> Set(RootSettings rootSettings, IList<Variable> variables, CancellationToken token)
        {
            return this._apiV1.Set(rootSettings, variables, token);
        }

        /// <summary>
        /// Walk using SNMPv2 GetBulk
        /// </summary>
        public async IAsyncEnumerable<IApiResult<Variable>> Walk(RootSettings rootSettings, ObjectIdentifier oid, WalkMode mode, [EnumeratorCancellation] CancellationToken token)
        {
            // Capacity equals the configured repetition count, so the producer pauses once that
            // many results are unread; a value below one makes CreateBounded throw.
            var channel = Channel.CreateBounded<IApiResult<Variable>>(this._options.Value.MaxRepititions);

            // Linked to the caller's token so the producer can be cancelled here without
            // cancelling the caller's source.
            using var walkCts = CancellationTokenSource.CreateLinkedTokenSource(token);
            var walkTask = this.walk(channel.Writer, rootSettings, oid, mode, walkCts.Token);

            try
            {
                await foreach (var iresult in channel.Reader.ReadAllAsync(token))
                {
                    yield return iresult;
                }
            }
            finally
            {
                // Runs when reading ends or the consumer stops early, so a producer blocked in
                // WriteAsync or in a request is cancelled rather than left running.
                walkCts.Cancel();
            }

            // Rethrows producer exceptions that were not turned into an error result, such as
            // cancellation.
            await walkTask;
        }

        /// <summary>
        /// Producer side of Walk; every exit path completes the writer in the finally block, which
        /// ends the reader loop in Walk.
        /// </summary>
        private async Task walk(ChannelWriter<IApiResult<Variable>> writer, RootSettings rootSettings, ObjectIdentifier oid, WalkMode mode, CancellationToken token)
        {
            try
            {
                var ipAddress = rootSettings.ConnectionSettings.IpAddress;
                var port = rootSettings.ConnectionSettings.PollingPort;
                var version = rootSettings.ConnectionSettings.Version;
                var community = rootSettings.SnmpV1V2Settings.PublicCommunity;
                var mask = rootSettings.DownloadConfigSettings.Seed;
                var maxRepetitions = this._options.Value.MaxRepititions;
                var endpoint = new IPEndPoint(ipAddress, port);
                var octectCommunity = new OctetString(community);

                // The first request starts from the given OID; the returned message is passed back
                // into each later call.
                var (hasNext, next, message) = await BulkHasNextAsync(version, endpoint, octectCommunity, new Variable(oid), maxRepetitions, null, token).ConfigureAwait(false);
                // The trailing dot keeps sibling branches out: with a seed of 1.3.6.1.2.1 the
                // prefix is "1.3.6.1.2.1.", which 1.3.6.1.2.1.1.0 matches but 1.3.6.1.2.10.1 and
                // the seed OID itself do not.
                var subTreeMask = string.Format(CultureInfo.InvariantCulture, "{0}.", mask);

                // Each later batch continues from the last variable of the previous one, until a
                // stop condition returns or hasNext turns false.
                while (hasNext)
                {
                    foreach (var item in next)
                    {
                        var lastOid = item.Id.ToString();

                        // Returning still completes the channel through the finally block.
                        if (item.Data.TypeCode == SnmpType.EndOfMibView)
                        {
                            return;
                        }

                        // The first OID outside the prefix ends the whole walk, skipping any later
                        // items in the same batch.
                        if (mode == WalkMode.WithinSubtree && !lastOid.StartsWith(subTreeMask, StringComparison.Ordinal))
                        {
                            return;
                        }

                        var apiresult = new ApiResult<Variable>(item);
                        // Waits while the channel is full, so the reader's pace limits how fast
                        // requests are sent.
                        await writer.WriteAsync(apiresult, token);
                    }

                    (hasNext, next, message) = await BulkHasNextAsync(version, endpoint, octectCommunity, next[next.Count - 1], maxRepetitions, message, token).ConfigureAwait(false);
                }
            }
            catch (ErrorException ex)
            {
                // Each inner error is logged separately, but only one error result is sent to the
                // reader.
                foreach (var inner in ex.All())
                {
                    _logger.LogError(Driver.LogId, inner, "SNMPv2 walk error");
                }
                // The reader gets the failure as its last item, with localized text, instead of an
                // exception.
                var apiResult = ex.Body.AsErrorApiResult<Variable>(this._localizer);
                await writer.WriteAsync(apiResult, token);
            }
            finally
            {
                // Runs on success, early return, error or cancellation, letting ReadAllAsync in
                // Walk finish.
                writer.TryComplete();
            }
        }
    }
}
