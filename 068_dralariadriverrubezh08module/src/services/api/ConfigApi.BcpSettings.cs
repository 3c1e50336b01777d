/*
 * Streams the results of configuring the BCP workstation as one async sequence by running ten
 * setup steps of ConfigApi one after another and passing on every SetupConfigResult each step
 * produces. Each step is enumerated to its end before the next one starts, so the results arrive
 * grouped by step in the listed order. The same cancellation token reaches every step.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api;

/// <summary>
///   Предоставляет функциональность для работы с конфигурацией.
/// </summary>
internal partial class ConfigApi : IConfigApi
{
    /// <summary>
    ///   Настраивает параметры АРМ БЦП.
    /// </summary>
    /// <param name="token">Токен отмены.</param>
    public async IAsyncEnumerable<SetupConfigResult> SetupBcpSettings(
        [EnumeratorCancellation] CancellationToken token)
    {
        // Because this is an async iterator, nothing runs, this log included, until the caller
        // first calls MoveNextAsync.
        _logger.LogDebug(Driver.LogId, "[{0}] Setting up BCP settings", nameof(ConfigApi));

        // If any step throws an exception, the whole sequence ends and the steps after it are not
        // run.
        await foreach (var result in SetupBcpAccessSettings(token))
        {
            yield return result;
        }

        await foreach (var result in SetupBcpPrinterSettings(token))
        {
            yield return result;
        }

        await foreach (var result in SetupBcpPcSettings(token))
        {
            yield return result;
        }

        await foreach (var result in SetupSuLinesConfig(token))
        {
            yield return result;
        }

        await foreach (var result in SetupBcpUserSettings(token))
        {
            yield return result;
        }

        await foreach (var result in SetupBcpCommonConfig(token))
        {
            yield return result;
        }

        await foreach (var result in SetupBcpForcingPinCodeSettings(token))
        {
            yield return result;
        }

        await foreach (var result in SetupBcpExtraSettings(token))
        {
            yield return result;
        }

        await foreach (var result in SetupBcpNetworkSettings(token))
        {
            yield return result;
        }

        await foreach (var result in SetupBcpEthernetConfig(token))
        {
            yield return result;
        }
    }
}
