/*
 * Builds a PeridectConfig tree by reading state, configuration and device info through
 * IPeridectPlusApi. The state is turned into per-line controllers, and the configuration into
 * detector groups, segments, inputs and outputs. Any failed read gives an unsuccessful result with
 * null data. Dispose releases nothing.
 */
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.utils;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.peridect_plus.module.api.impl;

internal sealed class GrubberApi(
    IPeridectPlusApi api,
    IStringLocalizer localizer,
    ILogger logger) : IGrubberApi
{
    public async Task<ApiResult<PeridectConfig>> DownloadConfiguration(CancellationToken token)
    {
        // If reading the current state fails, the state before the present local time is read
        // instead, and only that fallback's result is checked afterwards.
        var stateApiResult = await api.GetState(token);
        if (!stateApiResult.Success)
        {
            stateApiResult = await api.GetStateBefore(DateTime.Now, token);
        }

        // Configuration and device info are fetched even when the state read failed.
        var configApiResult = await api.GetConfig(token);
        var deviceInfo = await api.GetDeviceInfo(token);
        // A failure of any of the three reads returns Success false with null data.
        if (!configApiResult.Success || !stateApiResult.Success || !deviceInfo.Success)
        {
            return new ApiResult<PeridectConfig>(false, null);
        }
        
        // The third element of the device info tuple is not used.
        var (mac, version, _) = deviceInfo.Data;

        var configuration = configApiResult.Data;
        var state = stateApiResult.Data;

        if (logger.IsEnabled(LogLevel.Trace))
        {
            logger.LogTrace(Driver.LogId, "Config data: {0}", configuration.Serialize());
            logger.LogTrace(Driver.LogId, "State data: {0}", state.Serialize());
        }

        var lineControllers = new List<PeridectConfig>(2);

        // ToArray runs each line's detector creation once, so Any and CreateLineController read
        // the same array.
        var devicesInFirstLine = state.CreateDetectors(LcpNumber.First, localizer).ToArray();
        var devicesInSecondLine = state.CreateDetectors(LcpNumber.Second, localizer).ToArray();

        // A controller is added only for a line that has detectors, so the list holds zero to two
        // entries; with devices on the second line only, it holds one controller numbered 2.
        if (devicesInFirstLine.Any())
        {
            lineControllers.Add(ModelExtension.CreateLineController(1, devicesInFirstLine));
        }

        if (devicesInSecondLine.Any())
        {
            lineControllers.Add(ModelExtension.CreateLineController(2, devicesInSecondLine));
        }

        // The children start with the line controllers, then detector groups, segments, LIP
        // inputs, outputs and inputs in that order.
        var result = new PeridectConfig(string.Empty, "DRALARIA_PERIDECT_PLUS",
            new Dictionary<string, object>
            {
                { "polling_interval", configuration.Interfaces.PollInterval.Eval },
                { "mac", mac },
                { "version", version },
            },
            lineControllers
                .Concat(configuration.CreateDetectorGroups(localizer))
                .Concat(configuration.CreateSegments(localizer))
                .Concat(configuration.CreateLipInputs(localizer))
                .Concat(configuration.CreateOutputs(localizer))
                .Concat(configuration.CreateInputs(localizer)));
        
        return new ApiResult<PeridectConfig>(true, result);
    }

    public void Dispose()
    {
        // nothing really to dispose
    }
}
