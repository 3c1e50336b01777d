using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.sdk_orion.module.api;
using dralaria.driver.sdk_orion.sdk_orion_run;
using RunModule;

namespace dralaria.driver.sdk_orion.module.services;

/// <summary>
/// Implementation of the Configuration part of the Data consumer service.
/// </summary>
internal partial class SdkOrionDataConsumer : IDataConsumer
{
    /// <summary>
    /// Read the configuration and yield the progression.
    /// </summary>
    public async IAsyncEnumerable<Progression> ReadConfiguration(AcsConfigurationApi acsConfigurationApi, ACS acs, float progress, [EnumeratorCancellation] CancellationToken token)
    {
        // The token is also handed to the inner enumeration, so a cancellation stops the pending
        // read as well as this loop.
        var enumerator = acsConfigurationApi.ReadConfiguration(acs, token).GetAsyncEnumerator();
        // Only one MoveNextAsync is ever outstanding; a new one starts only after the previous one
        // has completed and its result has been consumed.
        var moveNext = enumerator.MoveNextAsync();
        var stopWatch = Stopwatch.StartNew();

        while (true)
        {
            // Check for multi-thread cancellation.

            token.ThrowIfCancellationRequested();

            // Whether the next configuration result is ready or not, we always interrupt the processing
            // every ten seconds to report some progress. The frequency can be adapted as necessary,
            // when date is too seldom (e.g. on slow transport like RS485).
            //
            // To do so we check the enumeration either synchronously either asynchronously. This prevent
            // the enumeration to be stalled.

            if (moveNext.IsCompleted)
            {
                if (!moveNext.Result)
                {
                    break;
                }

                var result = enumerator.Current;

                if (result.Success == false)
                {
                    _logger.LogError
                    (
                        Notices.Driver.LogId,
                        "[{service}] Failed to read ACS configuration {brand} {model} at {endpoint}. Reason: {error}",
                        nameof(SdkOrionDataConsumer),
                        "Bolid",
                        "SDK Orion",
                        _root.Transport?.ServerEndPoint,
                        result.Error
                    );

                    // A failed read ends the enumeration with a final 100 and ProtocolError, and
                    // no further results are requested.
                    yield return new Progression(100, false, DataError.ProtocolError, result.Error);

                    yield break;
                }

                _logger.LogDebug
                (
                    Notices.Driver.LogId,
                    "[{service}] Reading ACS configuration {uid} {brand} {model} at {endpoint}",
                    nameof(SdkOrionDataConsumer),
                    acs.Uid,
                    "Bolid",
                    "SDK Orion",
                    _root.Transport?.ServerEndPoint
                );

                // Each successful result reports the caller's progress unchanged; this method
                // never advances the value itself.
                yield return new Progression(progress, false, DataError.Success);

                moveNext = enumerator.MoveNextAsync();
                continue;
            }

            if (stopWatch.Elapsed > TimeSpan.FromSeconds(10))
            {
                // The timer restarts only on a timed report, so a burst of results does not delay
                // the next timed one.
                stopWatch.Restart();
                yield return new Progression(progress, false, DataError.Success);
            }

            // Polls about once a second instead of awaiting moveNext directly, so a stalled read
            // cannot hold back the ten-second progress report; a report can therefore come up to
            // one second late.
            await Task.Delay(1000, token);
        }
    }

}
