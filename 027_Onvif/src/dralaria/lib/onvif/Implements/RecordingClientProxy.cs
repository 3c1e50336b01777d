/*
 * Wraps ONVIF recording service calls as async methods over a shared OnvifHttpClient. Each method
 * picks an operation on the RecordingPort contract through SymbolExtensions, builds the request
 * from its arguments, and posts it to the recording service address with the cameraTime value and
 * cancellation token, returning PostCommand's task as is. Apart from the injected client the
 * methods read no instance state, so they can be called independently and in any order.
 */
using dralaria.lib.onvif.Helpers;
using dralaria.lib.onvif.Onvif.Services.Recordings;
using System.Threading.Tasks;
using System.Threading;
using Onvif.Services.Recordings;
using System;
using Onvif.Services;
using dralaria.lib.onvif.Models;

namespace dralaria.lib.onvif.Implements;

public class RecordingClientProxy
{
    private readonly OnvifHttpClient _httpClient;
    public RecordingClientProxy(OnvifHttpClient httpClient)
    {
        _httpClient = httpClient;
    }
    private Capabilities _capabilities;

    public Task<GetRecordingCapabilitiesResponse> GetRecordingServiceCapabilities(string xAddrRecords, DateTime cameraTime, CancellationToken token = default)
    {
        // GetServiceCapabilities on RecordingPort takes no argument, so the lambda calls it bare;
        // the request actually sent is the empty GetRecordingCapabilitiesRequest below.
        var method = SymbolExtensions.GetMethodInfo<RecordingPort, RecordCapabilities>((recordPort) => recordPort.GetServiceCapabilities());
        return _httpClient.PostCommand<GetRecordingCapabilitiesResponse>(method, new GetRecordingCapabilitiesRequest(), xAddrRecords, cameraTime, token, true);
    }

   public Task<GetRecordingConfigurationResponse> GetRecordingConfiguration(string xAddrRecords, string recordingToken, DateTime cameraTime, CancellationToken token = default)
    {
        var method = SymbolExtensions.GetMethodInfo<RecordingPort, RecordingConfiguration>((port) => port.GetRecordingConfiguration(default));
        // The recording token goes into the request through its constructor rather than through an
        // initializer.
        return _httpClient.PostCommand<GetRecordingConfigurationResponse>(method, new GetRecordingConfigurationRequest(recordingToken), xAddrRecords, cameraTime, token, true);
    }
    public Task<SetRecordingConfigurationResponse> SetRecordingConfiguration(string xAddrRecords, string recordingToken, RecordingConfiguration config, DateTime cameraTime, CancellationToken token = default)
    {
        // This overload of GetMethodInfo takes only the contract type, used here for an operation
        // with two arguments whose result type is not given to it.
        var method = SymbolExtensions.GetMethodInfo<RecordingPort>((port) => port.SetRecordingConfiguration(default, default));
        // Token and configuration are sent together; the configuration object replaces the
        // device's settings only in the form the caller built it.
        return _httpClient.PostCommand<SetRecordingConfigurationResponse>(method, new SetRecordingConfigurationRequest(recordingToken,config), xAddrRecords, cameraTime, token, true);
    }
    public Task<GetRecordingsResponse> GetRecordings(string xAddrRecords, DateTime cameraTime, CancellationToken token = default)
    {
        var method = SymbolExtensions.GetMethodInfo<RecordingPort, GetRecordingsResponse>((port) => port.GetRecordings(default));
        // An empty request asks for every recording the service lists.
        return _httpClient.PostCommand<GetRecordingsResponse>(method, new GetRecordingsRequest(), xAddrRecords, cameraTime, token, true);
    }


    public Task<GetRecordingJobsResponse> GetRecordingJobs(string xAddrRecords, DateTime cameraTime, CancellationToken token = default)
    {
        var method = SymbolExtensions.GetMethodInfo<RecordingPort, GetRecordingJobsResponse>((recordPort) => recordPort.GetRecordingJobs(default));
        // An empty request asks for every recording job the service lists.
        return _httpClient.PostCommand<GetRecordingJobsResponse>(method, new GetRecordingJobsRequest(), xAddrRecords, cameraTime, token, true);
    }

    public Task<CreateRecordingJobResponse> CreateRecordingJob(string xAddrRecords, RecordingJobConfiguration config, DateTime cameraTime, CancellationToken token = default)
    {
        var method = SymbolExtensions.GetMethodInfo<RecordingPort, CreateRecordingJobResponse>((recordPort) => recordPort.CreateRecordingJob(default));
        // The job configuration is passed through untouched, so any token it refers to has to name
        // a recording that already exists on the device.
        return _httpClient.PostCommand<CreateRecordingJobResponse>(method, new CreateRecordingJobRequest()
        {
            JobConfiguration = config
        }, xAddrRecords, cameraTime, token, true);
    }
}
