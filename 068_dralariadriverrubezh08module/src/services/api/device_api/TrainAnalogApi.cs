/*
 * Reads the analog train settings from a device in one request and turns them into fourteen
 * per-train configs. GetConfig sends the request through the shared RubezhApi, unpacks every
 * property from the response, then groups the values by train.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.helpers;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.driver.rubezh_08.module.transport.properties;
using dralaria.driver.rubezh_08.module.transport.request_builders;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_08.module.services.api.device_api;

internal class TrainAnalogApi
{
    private readonly RubezhApi _rubezhApi;
    private readonly ILogger _logger;
    private BcpRequestBuilder _requestBuilder;

    public TrainAnalogApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
    {
        _rubezhApi = rubezhApi;
        _logger = logger;
        _requestBuilder = new BcpRequestBuilder(serialNumber);
    } 
    
    internal async IAsyncEnumerable<ApiResult<Config>> GetConfig([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting analog trains", nameof(TrainAnalogApi));
        
        var request = _requestBuilder.BuildGetTrainAnalogDataRequest();
        var result = await _rubezhApi.SendRequest(request, token);
        if (result.Success is false)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get analog trains. Error: {1}", nameof(TrainAnalogApi), result.Error);
            // On failure the caller gets a single result with no config and the send error, and
            // the sequence ends.
            yield return ApiResult<Config>.CreateFrom(default, result);
            yield break;
        }
            
        var provider = new TrainAnalogPropertyProvider();
        // Unpacking starts after the first three bytes of the response data.
        var data = result.Result!.Data[3..];
        var properties = provider.GetProperties()
            .ToDictionary(x => x.Key, x => x.Value.Unpack(data));

        // Trains are numbered 1 to 14, so a key such as "train3_delay" becomes "delay" in train
        // 3's dictionary. The trailing underscore in the prefix keeps "train1_" from matching
        // "train10_" keys.
        for (var i = 1; i <= 14; i++)
        {
            var prefix = $"train{i}_";
            var trainProperties = properties
                .Where(x => x.Key.StartsWith(prefix))
                .ToDictionary(x => x.Key[prefix.Length..], x => x.Value);
            trainProperties.Add("number", i);
            
            var config = new Config("", "AX_RUBEZH_08_BCP_ANL_TRAIN", trainProperties, []);
            yield return new ApiResult<Config>(true, config, "");
        }
    }
}
