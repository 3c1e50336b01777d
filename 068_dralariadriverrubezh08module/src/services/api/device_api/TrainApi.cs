/*
 * Reads the train configuration from one device by sending three requests in a fixed order through
 * RubezhApi, then streams the outcome as ApiResult<Config> items. Each reply, minus its first
 * three elements, is unpacked by property providers into name/value pairs. These pairs are merged
 * and split by a "trainN_" key prefix into eight Config objects numbered 1 to 8. If any request
 * fails, a single failed result is yielded and the stream ends before any train is produced.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.properties;
using dralaria.driver.rubezh_08.module.transport.request_builders;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api.device_api;

internal class TrainApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
{
    private readonly RubezhApi _rubezhApi = rubezhApi;
    private readonly ILogger _logger = logger;
    /// <summary>
    /// Builds all three requests for the device identified by the serial number.
    /// </summary>
    private BcpRequestBuilder _requestBuilder = new(serialNumber);

    /// <summary>
    /// Get config from the device.
    /// </summary>
    /// <returns>Result of the operation.</returns>
    internal async IAsyncEnumerable<ApiResult<Config>> GetConfig([EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting trains", nameof(TrainApi));

        // Get train data 1
        var r1 = _requestBuilder.BuildGetTrainData1Request();
        var r1Result = await _rubezhApi.SendRequest(r1, token);
        if (!r1Result.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get trains1. Error: {1}", nameof(TrainApi), r1Result.Error);
            // Yields a default Config carrying the failed request's result, so the caller sees why
            // the read stopped.
            yield return ApiResult<Config>.CreateFrom(default, r1Result);
            yield break;
        }

        // Get train data 2
        var r2 = _requestBuilder.BuildGetTrainData2Request();
        var r2Result = await _rubezhApi.SendRequest(r2, token);
        if (!r2Result.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get trains2. Error: {1}", nameof(TrainApi), r2Result.Error);
            yield return ApiResult<Config>.CreateFrom(default, r2Result);
            yield break;
        }

        // Get train type data
        var r3 = _requestBuilder.BuildGetTrainTypeDataRequest();
        var r3Result = await _rubezhApi.SendRequest(r3, token);
        if (!r3Result.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get train types. Error: {1}", nameof(TrainApi), r3Result.Error);
            yield return ApiResult<Config>.CreateFrom(default, r3Result);
            yield break;
        }

        // Train
        var trainPropertiesProvider1 = new TrainPropertyProvider(true);
        var trainPropertiesProvider2 = new TrainPropertyProvider(false);
        var trainTypePropertiesProvider = new TrainTypePropertyProvider();
        // Skips the first three elements of each reply; every property's Unpack reads from the
        // remainder.
        var trains1Data = r1Result.Result.Data[3..];
        var trains1Properties = trainPropertiesProvider1.GetProperties().ToDictionary(x => x.Key, x => x.Value.Unpack(trains1Data));
        var trains2Data = r2Result.Result.Data[3..];
        var trains2Properties = trainPropertiesProvider2.GetProperties().ToDictionary(x => x.Key, x => x.Value.Unpack(trains2Data));
        var trainTypesData = r3Result.Result.Data[3..];
        var trainTypesProperties = trainTypePropertiesProvider.GetProperties().ToDictionary(x => x.Key, x => x.Value.Unpack(trainTypesData));
        // Kept as a list, so keys repeated across replies are not rejected here; a full key
        // repeated across them would make the ToDictionary below throw.
        var trainsAllProperties = trains1Properties.Concat(trains2Properties).Concat(trainTypesProperties).ToList();
        for (var i = 1; i <= 8; ++i)
        {
            var prefix = $"train{i}_";
            // For i = 3, a key "train3_speed" becomes "speed" in that train's dictionary.
            var trainProperties = trainsAllProperties.Where(x => x.Key.StartsWith(prefix)).ToDictionary(x => x.Key[prefix.Length..], x => x.Value);
            // Add throws if an unpacked property already produced the key "number" for this train.
            trainProperties.Add("number", i);

            var train = new Config("", "AX_RUBEZH_08_BCP_TRAIN", trainProperties, Array.Empty<Config>());
            // Each train is yielded as soon as it is built, so a consumer may stop early.
            yield return new ApiResult<Config>(true, train, "");
        }
    }
}
