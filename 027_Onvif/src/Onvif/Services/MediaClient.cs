namespace Onvif.Services
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MediaClient : System.ServiceModel.ClientBase<Media>, Media
    {
        public MediaClient()
        {
        }

        public MediaClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        public MediaClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public MediaClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public MediaClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public GetServiceCapabilitiesResponse4 GetServiceCapabilities(GetServiceCapabilitiesRequest4 request)
        {
            return base.Channel.GetServiceCapabilities(request);
        }

        public System.Threading.Tasks.Task<GetServiceCapabilitiesResponse4> GetServiceCapabilitiesAsync(GetServiceCapabilitiesRequest4 request)
        {
            return base.Channel.GetServiceCapabilitiesAsync(request);
        }

        public GetVideoSourcesResponse GetVideoSources(GetVideoSourcesRequest request)
        {
            return base.Channel.GetVideoSources(request);
        }

        public System.Threading.Tasks.Task<GetVideoSourcesResponse> GetVideoSourcesAsync(GetVideoSourcesRequest request)
        {
            return base.Channel.GetVideoSourcesAsync(request);
        }

        public GetAudioSourcesResponse GetAudioSources(GetAudioSourcesRequest request)
        {
            return base.Channel.GetAudioSources(request);
        }

        public System.Threading.Tasks.Task<GetAudioSourcesResponse> GetAudioSourcesAsync(GetAudioSourcesRequest request)
        {
            return base.Channel.GetAudioSourcesAsync(request);
        }

        public GetAudioOutputsResponse GetAudioOutputs(GetAudioOutputsRequest request)
        {
            return base.Channel.GetAudioOutputs(request);
        }

        public System.Threading.Tasks.Task<GetAudioOutputsResponse> GetAudioOutputsAsync(GetAudioOutputsRequest request)
        {
            return base.Channel.GetAudioOutputsAsync(request);
        }

        public CreateProfileResponse CreateProfile(CreateProfileRequest request)
        {
            return base.Channel.CreateProfile(request);
        }

        public System.Threading.Tasks.Task<CreateProfileResponse> CreateProfileAsync(CreateProfileRequest request)
        {
            return base.Channel.CreateProfileAsync(request);
        }

        public GetProfileResponse GetProfile(GetProfileRequest request)
        {
            return base.Channel.GetProfile(request);
        }

        public System.Threading.Tasks.Task<GetProfileResponse> GetProfileAsync(GetProfileRequest request)
        {
            return base.Channel.GetProfileAsync(request);
        }

        public GetProfilesResponse GetProfiles(GetProfilesRequest request)
        {
            return base.Channel.GetProfiles(request);
        }

        public System.Threading.Tasks.Task<GetProfilesResponse> GetProfilesAsync(GetProfilesRequest request)
        {
            return base.Channel.GetProfilesAsync(request);
        }

        public AddVideoEncoderConfigurationResponse AddVideoEncoderConfiguration(AddVideoEncoderConfigurationRequest request)
        {
            return base.Channel.AddVideoEncoderConfiguration(request);
        }

        public System.Threading.Tasks.Task<AddVideoEncoderConfigurationResponse> AddVideoEncoderConfigurationAsync(AddVideoEncoderConfigurationRequest request)
        {
            return base.Channel.AddVideoEncoderConfigurationAsync(request);
        }

        public RemoveVideoEncoderConfigurationResponse RemoveVideoEncoderConfiguration(RemoveVideoEncoderConfigurationRequest request)
        {
            return base.Channel.RemoveVideoEncoderConfiguration(request);
        }

        public System.Threading.Tasks.Task<RemoveVideoEncoderConfigurationResponse> RemoveVideoEncoderConfigurationAsync(RemoveVideoEncoderConfigurationRequest request)
        {
            return base.Channel.RemoveVideoEncoderConfigurationAsync(request);
        }

        public AddVideoSourceConfigurationResponse AddVideoSourceConfiguration(AddVideoSourceConfigurationRequest request)
        {
            return base.Channel.AddVideoSourceConfiguration(request);
        }

        public System.Threading.Tasks.Task<AddVideoSourceConfigurationResponse> AddVideoSourceConfigurationAsync(AddVideoSourceConfigurationRequest request)
        {
            return base.Channel.AddVideoSourceConfigurationAsync(request);
        }

        public RemoveVideoSourceConfigurationResponse RemoveVideoSourceConfiguration(RemoveVideoSourceConfigurationRequest request)
        {
            return base.Channel.RemoveVideoSourceConfiguration(request);
        }

        public System.Threading.Tasks.Task<RemoveVideoSourceConfigurationResponse> RemoveVideoSourceConfigurationAsync(RemoveVideoSourceConfigurationRequest request)
        {
            return base.Channel.RemoveVideoSourceConfigurationAsync(request);
        }

        public AddAudioEncoderConfigurationResponse AddAudioEncoderConfiguration(AddAudioEncoderConfigurationRequest request)
        {
            return base.Channel.AddAudioEncoderConfiguration(request);
        }

        public System.Threading.Tasks.Task<AddAudioEncoderConfigurationResponse> AddAudioEncoderConfigurationAsync(AddAudioEncoderConfigurationRequest request)
        {
            return base.Channel.AddAudioEncoderConfigurationAsync(request);
        }

        public RemoveAudioEncoderConfigurationResponse RemoveAudioEncoderConfiguration(RemoveAudioEncoderConfigurationRequest request)
        {
            return base.Channel.RemoveAudioEncoderConfiguration(request);
        }

        public System.Threading.Tasks.Task<RemoveAudioEncoderConfigurationResponse> RemoveAudioEncoderConfigurationAsync(RemoveAudioEncoderConfigurationRequest request)
        {
            return base.Channel.RemoveAudioEncoderConfigurationAsync(request);
        }

        public AddAudioSourceConfigurationResponse AddAudioSourceConfiguration(AddAudioSourceConfigurationRequest request)
        {
            return base.Channel.AddAudioSourceConfiguration(request);
        }

        public System.Threading.Tasks.Task<AddAudioSourceConfigurationResponse> AddAudioSourceConfigurationAsync(AddAudioSourceConfigurationRequest request)
        {
            return base.Channel.AddAudioSourceConfigurationAsync(request);
        }

        public RemoveAudioSourceConfigurationResponse RemoveAudioSourceConfiguration(RemoveAudioSourceConfigurationRequest request)
        {
            return base.Channel.RemoveAudioSourceConfiguration(request);
        }

        public System.Threading.Tasks.Task<RemoveAudioSourceConfigurationResponse> RemoveAudioSourceConfigurationAsync(RemoveAudioSourceConfigurationRequest request)
        {
            return base.Channel.RemoveAudioSourceConfigurationAsync(request);
        }

        public AddPTZConfigurationResponse AddPTZConfiguration(AddPTZConfigurationRequest request)
        {
            return base.Channel.AddPTZConfiguration(request);
        }

        public System.Threading.Tasks.Task<AddPTZConfigurationResponse> AddPTZConfigurationAsync(AddPTZConfigurationRequest request)
        {
            return base.Channel.AddPTZConfigurationAsync(request);
        }

        public RemovePTZConfigurationResponse RemovePTZConfiguration(RemovePTZConfigurationRequest request)
        {
            return base.Channel.RemovePTZConfiguration(request);
        }

        public System.Threading.Tasks.Task<RemovePTZConfigurationResponse> RemovePTZConfigurationAsync(RemovePTZConfigurationRequest request)
        {
            return base.Channel.RemovePTZConfigurationAsync(request);
        }

        public AddVideoAnalyticsConfigurationResponse AddVideoAnalyticsConfiguration(AddVideoAnalyticsConfigurationRequest request)
        {
            return base.Channel.AddVideoAnalyticsConfiguration(request);
        }

        public System.Threading.Tasks.Task<AddVideoAnalyticsConfigurationResponse> AddVideoAnalyticsConfigurationAsync(AddVideoAnalyticsConfigurationRequest request)
        {
            return base.Channel.AddVideoAnalyticsConfigurationAsync(request);
        }

        public RemoveVideoAnalyticsConfigurationResponse RemoveVideoAnalyticsConfiguration(RemoveVideoAnalyticsConfigurationRequest request)
        {
            return base.Channel.RemoveVideoAnalyticsConfiguration(request);
        }

        public System.Threading.Tasks.Task<RemoveVideoAnalyticsConfigurationResponse> RemoveVideoAnalyticsConfigurationAsync(RemoveVideoAnalyticsConfigurationRequest request)
        {
            return base.Channel.RemoveVideoAnalyticsConfigurationAsync(request);
        }

        public AddMetadataConfigurationResponse AddMetadataConfiguration(AddMetadataConfigurationRequest request)
        {
            return base.Channel.AddMetadataConfiguration(request);
        }

        public System.Threading.Tasks.Task<AddMetadataConfigurationResponse> AddMetadataConfigurationAsync(AddMetadataConfigurationRequest request)
        {
            return base.Channel.AddMetadataConfigurationAsync(request);
        }

        public RemoveMetadataConfigurationResponse RemoveMetadataConfiguration(RemoveMetadataConfigurationRequest request)
        {
            return base.Channel.RemoveMetadataConfiguration(request);
        }

        public System.Threading.Tasks.Task<RemoveMetadataConfigurationResponse> RemoveMetadataConfigurationAsync(RemoveMetadataConfigurationRequest request)
        {
            return base.Channel.RemoveMetadataConfigurationAsync(request);
        }

        public AddAudioOutputConfigurationResponse AddAudioOutputConfiguration(AddAudioOutputConfigurationRequest request)
        {
            return base.Channel.AddAudioOutputConfiguration(request);
        }

        public System.Threading.Tasks.Task<AddAudioOutputConfigurationResponse> AddAudioOutputConfigurationAsync(AddAudioOutputConfigurationRequest request)
        {
            return base.Channel.AddAudioOutputConfigurationAsync(request);
        }

        public RemoveAudioOutputConfigurationResponse RemoveAudioOutputConfiguration(RemoveAudioOutputConfigurationRequest request)
        {
            return base.Channel.RemoveAudioOutputConfiguration(request);
        }

        public System.Threading.Tasks.Task<RemoveAudioOutputConfigurationResponse> RemoveAudioOutputConfigurationAsync(RemoveAudioOutputConfigurationRequest request)
        {
            return base.Channel.RemoveAudioOutputConfigurationAsync(request);
        }

        public AddAudioDecoderConfigurationResponse AddAudioDecoderConfiguration(AddAudioDecoderConfigurationRequest request)
        {
            return base.Channel.AddAudioDecoderConfiguration(request);
        }

        public System.Threading.Tasks.Task<AddAudioDecoderConfigurationResponse> AddAudioDecoderConfigurationAsync(AddAudioDecoderConfigurationRequest request)
        {
            return base.Channel.AddAudioDecoderConfigurationAsync(request);
        }

        public RemoveAudioDecoderConfigurationResponse RemoveAudioDecoderConfiguration(RemoveAudioDecoderConfigurationRequest request)
        {
            return base.Channel.RemoveAudioDecoderConfiguration(request);
        }

        public System.Threading.Tasks.Task<RemoveAudioDecoderConfigurationResponse> RemoveAudioDecoderConfigurationAsync(RemoveAudioDecoderConfigurationRequest request)
        {
            return base.Channel.RemoveAudioDecoderConfigurationAsync(request);
        }

        public DeleteProfileResponse DeleteProfile(DeleteProfileRequest request)
        {
            return base.Channel.DeleteProfile(request);
        }

        public System.Threading.Tasks.Task<DeleteProfileResponse> DeleteProfileAsync(DeleteProfileRequest request)
        {
            return base.Channel.DeleteProfileAsync(request);
        }

        public GetVideoSourceConfigurationsResponse GetVideoSourceConfigurations(GetVideoSourceConfigurationsRequest request)
        {
            return base.Channel.GetVideoSourceConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetVideoSourceConfigurationsResponse> GetVideoSourceConfigurationsAsync(GetVideoSourceConfigurationsRequest request)
        {
            return base.Channel.GetVideoSourceConfigurationsAsync(request);
        }

        public GetVideoEncoderConfigurationsResponse GetVideoEncoderConfigurations(GetVideoEncoderConfigurationsRequest request)
        {
            return base.Channel.GetVideoEncoderConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetVideoEncoderConfigurationsResponse> GetVideoEncoderConfigurationsAsync(GetVideoEncoderConfigurationsRequest request)
        {
            return base.Channel.GetVideoEncoderConfigurationsAsync(request);
        }

        public GetAudioSourceConfigurationsResponse GetAudioSourceConfigurations(GetAudioSourceConfigurationsRequest request)
        {
            return base.Channel.GetAudioSourceConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetAudioSourceConfigurationsResponse> GetAudioSourceConfigurationsAsync(GetAudioSourceConfigurationsRequest request)
        {
            return base.Channel.GetAudioSourceConfigurationsAsync(request);
        }

        public GetAudioEncoderConfigurationsResponse GetAudioEncoderConfigurations(GetAudioEncoderConfigurationsRequest request)
        {
            return base.Channel.GetAudioEncoderConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetAudioEncoderConfigurationsResponse> GetAudioEncoderConfigurationsAsync(GetAudioEncoderConfigurationsRequest request)
        {
            return base.Channel.GetAudioEncoderConfigurationsAsync(request);
        }

        public GetVideoAnalyticsConfigurationsResponse GetVideoAnalyticsConfigurations(GetVideoAnalyticsConfigurationsRequest request)
        {
            return base.Channel.GetVideoAnalyticsConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetVideoAnalyticsConfigurationsResponse> GetVideoAnalyticsConfigurationsAsync(GetVideoAnalyticsConfigurationsRequest request)
        {
            return base.Channel.GetVideoAnalyticsConfigurationsAsync(request);
        }

        public GetMetadataConfigurationsResponse GetMetadataConfigurations(GetMetadataConfigurationsRequest request)
        {
            return base.Channel.GetMetadataConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetMetadataConfigurationsResponse> GetMetadataConfigurationsAsync(GetMetadataConfigurationsRequest request)
        {
            return base.Channel.GetMetadataConfigurationsAsync(request);
        }

        public GetAudioOutputConfigurationsResponse GetAudioOutputConfigurations(GetAudioOutputConfigurationsRequest request)
        {
            return base.Channel.GetAudioOutputConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetAudioOutputConfigurationsResponse> GetAudioOutputConfigurationsAsync(GetAudioOutputConfigurationsRequest request)
        {
            return base.Channel.GetAudioOutputConfigurationsAsync(request);
        }

        public GetAudioDecoderConfigurationsResponse GetAudioDecoderConfigurations(GetAudioDecoderConfigurationsRequest request)
        {
            return base.Channel.GetAudioDecoderConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetAudioDecoderConfigurationsResponse> GetAudioDecoderConfigurationsAsync(GetAudioDecoderConfigurationsRequest request)
        {
            return base.Channel.GetAudioDecoderConfigurationsAsync(request);
        }

        public GetVideoSourceConfigurationResponse GetVideoSourceConfiguration(GetVideoSourceConfigurationRequest request)
        {
            return base.Channel.GetVideoSourceConfiguration(request);
        }

        public System.Threading.Tasks.Task<GetVideoSourceConfigurationResponse> GetVideoSourceConfigurationAsync(GetVideoSourceConfigurationRequest request)
        {
            return base.Channel.GetVideoSourceConfigurationAsync(request);
        }

        public GetVideoEncoderConfigurationResponse GetVideoEncoderConfiguration(GetVideoEncoderConfigurationRequest request)
        {
            return base.Channel.GetVideoEncoderConfiguration(request);
        }

        public System.Threading.Tasks.Task<GetVideoEncoderConfigurationResponse> GetVideoEncoderConfigurationAsync(GetVideoEncoderConfigurationRequest request)
        {
            return base.Channel.GetVideoEncoderConfigurationAsync(request);
        }

        public GetAudioSourceConfigurationResponse GetAudioSourceConfiguration(GetAudioSourceConfigurationRequest request)
        {
            return base.Channel.GetAudioSourceConfiguration(request);
        }

        public System.Threading.Tasks.Task<GetAudioSourceConfigurationResponse> GetAudioSourceConfigurationAsync(GetAudioSourceConfigurationRequest request)
        {
            return base.Channel.GetAudioSourceConfigurationAsync(request);
        }

        public GetAudioEncoderConfigurationResponse GetAudioEncoderConfiguration(GetAudioEncoderConfigurationRequest request)
        {
            return base.Channel.GetAudioEncoderConfiguration(request);
        }

        public System.Threading.Tasks.Task<GetAudioEncoderConfigurationResponse> GetAudioEncoderConfigurationAsync(GetAudioEncoderConfigurationRequest request)
        {
            return base.Channel.GetAudioEncoderConfigurationAsync(request);
        }

        public GetVideoAnalyticsConfigurationResponse GetVideoAnalyticsConfiguration(GetVideoAnalyticsConfigurationRequest request)
        {
            return base.Channel.GetVideoAnalyticsConfiguration(request);
        }

        public System.Threading.Tasks.Task<GetVideoAnalyticsConfigurationResponse> GetVideoAnalyticsConfigurationAsync(GetVideoAnalyticsConfigurationRequest request)
        {
            return base.Channel.GetVideoAnalyticsConfigurationAsync(request);
        }

        public GetMetadataConfigurationResponse GetMetadataConfiguration(GetMetadataConfigurationRequest request)
        {
            return base.Channel.GetMetadataConfiguration(request);
        }

        public System.Threading.Tasks.Task<GetMetadataConfigurationResponse> GetMetadataConfigurationAsync(GetMetadataConfigurationRequest request)
        {
            return base.Channel.GetMetadataConfigurationAsync(request);
        }

        public GetAudioOutputConfigurationResponse GetAudioOutputConfiguration(GetAudioOutputConfigurationRequest request)
        {
            return base.Channel.GetAudioOutputConfiguration(request);
        }

        public System.Threading.Tasks.Task<GetAudioOutputConfigurationResponse> GetAudioOutputConfigurationAsync(GetAudioOutputConfigurationRequest request)
        {
            return base.Channel.GetAudioOutputConfigurationAsync(request);
        }

        public GetAudioDecoderConfigurationResponse GetAudioDecoderConfiguration(GetAudioDecoderConfigurationRequest request)
        {
            return base.Channel.GetAudioDecoderConfiguration(request);
        }

        public System.Threading.Tasks.Task<GetAudioDecoderConfigurationResponse> GetAudioDecoderConfigurationAsync(GetAudioDecoderConfigurationRequest request)
        {
            return base.Channel.GetAudioDecoderConfigurationAsync(request);
        }

        public GetCompatibleVideoEncoderConfigurationsResponse GetCompatibleVideoEncoderConfigurations(GetCompatibleVideoEncoderConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleVideoEncoderConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetCompatibleVideoEncoderConfigurationsResponse> GetCompatibleVideoEncoderConfigurationsAsync(GetCompatibleVideoEncoderConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleVideoEncoderConfigurationsAsync(request);
        }

        public GetCompatibleVideoSourceConfigurationsResponse GetCompatibleVideoSourceConfigurations(GetCompatibleVideoSourceConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleVideoSourceConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetCompatibleVideoSourceConfigurationsResponse> GetCompatibleVideoSourceConfigurationsAsync(GetCompatibleVideoSourceConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleVideoSourceConfigurationsAsync(request);
        }

        public GetCompatibleAudioEncoderConfigurationsResponse GetCompatibleAudioEncoderConfigurations(GetCompatibleAudioEncoderConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleAudioEncoderConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetCompatibleAudioEncoderConfigurationsResponse> GetCompatibleAudioEncoderConfigurationsAsync(GetCompatibleAudioEncoderConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleAudioEncoderConfigurationsAsync(request);
        }

        public GetCompatibleAudioSourceConfigurationsResponse GetCompatibleAudioSourceConfigurations(GetCompatibleAudioSourceConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleAudioSourceConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetCompatibleAudioSourceConfigurationsResponse> GetCompatibleAudioSourceConfigurationsAsync(GetCompatibleAudioSourceConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleAudioSourceConfigurationsAsync(request);
        }

        public GetCompatibleVideoAnalyticsConfigurationsResponse GetCompatibleVideoAnalyticsConfigurations(GetCompatibleVideoAnalyticsConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleVideoAnalyticsConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetCompatibleVideoAnalyticsConfigurationsResponse> GetCompatibleVideoAnalyticsConfigurationsAsync(GetCompatibleVideoAnalyticsConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleVideoAnalyticsConfigurationsAsync(request);
        }

        public GetCompatibleMetadataConfigurationsResponse GetCompatibleMetadataConfigurations(GetCompatibleMetadataConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleMetadataConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetCompatibleMetadataConfigurationsResponse> GetCompatibleMetadataConfigurationsAsync(GetCompatibleMetadataConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleMetadataConfigurationsAsync(request);
        }

        public GetCompatibleAudioOutputConfigurationsResponse GetCompatibleAudioOutputConfigurations(GetCompatibleAudioOutputConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleAudioOutputConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetCompatibleAudioOutputConfigurationsResponse> GetCompatibleAudioOutputConfigurationsAsync(GetCompatibleAudioOutputConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleAudioOutputConfigurationsAsync(request);
        }

        public GetCompatibleAudioDecoderConfigurationsResponse GetCompatibleAudioDecoderConfigurations(GetCompatibleAudioDecoderConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleAudioDecoderConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetCompatibleAudioDecoderConfigurationsResponse> GetCompatibleAudioDecoderConfigurationsAsync(GetCompatibleAudioDecoderConfigurationsRequest request)
        {
            return base.Channel.GetCompatibleAudioDecoderConfigurationsAsync(request);
        }

        public SetVideoSourceConfigurationResponse SetVideoSourceConfiguration(SetVideoSourceConfigurationRequest request)
        {
            return base.Channel.SetVideoSourceConfiguration(request);
        }

        public System.Threading.Tasks.Task<SetVideoSourceConfigurationResponse> SetVideoSourceConfigurationAsync(SetVideoSourceConfigurationRequest request)
        {
            return base.Channel.SetVideoSourceConfigurationAsync(request);
        }

        public SetVideoEncoderConfigurationResponse SetVideoEncoderConfiguration(SetVideoEncoderConfigurationRequest request)
        {
            return base.Channel.SetVideoEncoderConfiguration(request);
        }

        public System.Threading.Tasks.Task<SetVideoEncoderConfigurationResponse> SetVideoEncoderConfigurationAsync(SetVideoEncoderConfigurationRequest request)
        {
            return base.Channel.SetVideoEncoderConfigurationAsync(request);
        }

        public SetAudioSourceConfigurationResponse SetAudioSourceConfiguration(SetAudioSourceConfigurationRequest request)
        {
            return base.Channel.SetAudioSourceConfiguration(request);
        }

        public System.Threading.Tasks.Task<SetAudioSourceConfigurationResponse> SetAudioSourceConfigurationAsync(SetAudioSourceConfigurationRequest request)
        {
            return base.Channel.SetAudioSourceConfigurationAsync(request);
        }

        public SetAudioEncoderConfigurationResponse SetAudioEncoderConfiguration(SetAudioEncoderConfigurationRequest request)
        {
            return base.Channel.SetAudioEncoderConfiguration(request);
        }

        public System.Threading.Tasks.Task<SetAudioEncoderConfigurationResponse> SetAudioEncoderConfigurationAsync(SetAudioEncoderConfigurationRequest request)
        {
            return base.Channel.SetAudioEncoderConfigurationAsync(request);
        }

        public SetVideoAnalyticsConfigurationResponse SetVideoAnalyticsConfiguration(SetVideoAnalyticsConfigurationRequest request)
        {
            return base.Channel.SetVideoAnalyticsConfiguration(request);
        }

        public System.Threading.Tasks.Task<SetVideoAnalyticsConfigurationResponse> SetVideoAnalyticsConfigurationAsync(SetVideoAnalyticsConfigurationRequest request)
        {
            return base.Channel.SetVideoAnalyticsConfigurationAsync(request);
        }

        public SetMetadataConfigurationResponse SetMetadataConfiguration(SetMetadataConfigurationRequest request)
        {
            return base.Channel.SetMetadataConfiguration(request);
        }

        public System.Threading.Tasks.Task<SetMetadataConfigurationResponse> SetMetadataConfigurationAsync(SetMetadataConfigurationRequest request)
        {
            return base.Channel.SetMetadataConfigurationAsync(request);
        }

        public SetAudioOutputConfigurationResponse SetAudioOutputConfiguration(SetAudioOutputConfigurationRequest request)
        {
            return base.Channel.SetAudioOutputConfiguration(request);
        }

        public System.Threading.Tasks.Task<SetAudioOutputConfigurationResponse> SetAudioOutputConfigurationAsync(SetAudioOutputConfigurationRequest request)
        {
            return base.Channel.SetAudioOutputConfigurationAsync(request);
        }

        public SetAudioDecoderConfigurationResponse SetAudioDecoderConfiguration(SetAudioDecoderConfigurationRequest request)
        {
            return base.Channel.SetAudioDecoderConfiguration(request);
        }

        public System.Threading.Tasks.Task<SetAudioDecoderConfigurationResponse> SetAudioDecoderConfigurationAsync(SetAudioDecoderConfigurationRequest request)
        {
            return base.Channel.SetAudioDecoderConfigurationAsync(request);
        }

        public GetVideoSourceConfigurationOptionsResponse GetVideoSourceConfigurationOptions(GetVideoSourceConfigurationOptionsRequest request)
        {
            return base.Channel.GetVideoSourceConfigurationOptions(request);
        }

        public System.Threading.Tasks.Task<GetVideoSourceConfigurationOptionsResponse> GetVideoSourceConfigurationOptionsAsync(GetVideoSourceConfigurationOptionsRequest request)
        {
            return base.Channel.GetVideoSourceConfigurationOptionsAsync(request);
        }

        public GetVideoEncoderConfigurationOptionsResponse GetVideoEncoderConfigurationOptions(GetVideoEncoderConfigurationOptionsRequest request)
        {
            return base.Channel.GetVideoEncoderConfigurationOptions(request);
        }

        public System.Threading.Tasks.Task<GetVideoEncoderConfigurationOptionsResponse> GetVideoEncoderConfigurationOptionsAsync(GetVideoEncoderConfigurationOptionsRequest request)
        {
            return base.Channel.GetVideoEncoderConfigurationOptionsAsync(request);
        }

        public GetAudioSourceConfigurationOptionsResponse GetAudioSourceConfigurationOptions(GetAudioSourceConfigurationOptionsRequest request)
        {
            return base.Channel.GetAudioSourceConfigurationOptions(request);
        }

        public System.Threading.Tasks.Task<GetAudioSourceConfigurationOptionsResponse> GetAudioSourceConfigurationOptionsAsync(GetAudioSourceConfigurationOptionsRequest request)
        {
            return base.Channel.GetAudioSourceConfigurationOptionsAsync(request);
        }

        public GetAudioEncoderConfigurationOptionsResponse GetAudioEncoderConfigurationOptions(GetAudioEncoderConfigurationOptionsRequest request)
        {
            return base.Channel.GetAudioEncoderConfigurationOptions(request);
        }

        public System.Threading.Tasks.Task<GetAudioEncoderConfigurationOptionsResponse> GetAudioEncoderConfigurationOptionsAsync(GetAudioEncoderConfigurationOptionsRequest request)
        {
            return base.Channel.GetAudioEncoderConfigurationOptionsAsync(request);
        }

        public GetMetadataConfigurationOptionsResponse GetMetadataConfigurationOptions(GetMetadataConfigurationOptionsRequest request)
        {
            return base.Channel.GetMetadataConfigurationOptions(request);
        }

        public System.Threading.Tasks.Task<GetMetadataConfigurationOptionsResponse> GetMetadataConfigurationOptionsAsync(GetMetadataConfigurationOptionsRequest request)
        {
            return base.Channel.GetMetadataConfigurationOptionsAsync(request);
        }

        public GetAudioOutputConfigurationOptionsResponse GetAudioOutputConfigurationOptions(GetAudioOutputConfigurationOptionsRequest request)
        {
            return base.Channel.GetAudioOutputConfigurationOptions(request);
        }

        public System.Threading.Tasks.Task<GetAudioOutputConfigurationOptionsResponse> GetAudioOutputConfigurationOptionsAsync(GetAudioOutputConfigurationOptionsRequest request)
        {
            return base.Channel.GetAudioOutputConfigurationOptionsAsync(request);
        }

        public GetAudioDecoderConfigurationOptionsResponse GetAudioDecoderConfigurationOptions(GetAudioDecoderConfigurationOptionsRequest request)
        {
            return base.Channel.GetAudioDecoderConfigurationOptions(request);
        }

        public System.Threading.Tasks.Task<GetAudioDecoderConfigurationOptionsResponse> GetAudioDecoderConfigurationOptionsAsync(GetAudioDecoderConfigurationOptionsRequest request)
        {
            return base.Channel.GetAudioDecoderConfigurationOptionsAsync(request);
        }

        public GetGuaranteedNumberOfVideoEncoderInstancesResponse GetGuaranteedNumberOfVideoEncoderInstances(GetGuaranteedNumberOfVideoEncoderInstancesRequest request)
        {
            return base.Channel.GetGuaranteedNumberOfVideoEncoderInstances(request);
        }

        public System.Threading.Tasks.Task<GetGuaranteedNumberOfVideoEncoderInstancesResponse> GetGuaranteedNumberOfVideoEncoderInstancesAsync(GetGuaranteedNumberOfVideoEncoderInstancesRequest request)
        {
            return base.Channel.GetGuaranteedNumberOfVideoEncoderInstancesAsync(request);
        }

        public GetStreamUriResponse GetStreamUri(GetStreamUriRequest request)
        {
            return base.Channel.GetStreamUri(request);
        }

        public System.Threading.Tasks.Task<GetStreamUriResponse> GetStreamUriAsync(GetStreamUriRequest request)
        {
            return base.Channel.GetStreamUriAsync(request);
        }

        public StartMulticastStreamingResponse StartMulticastStreaming(StartMulticastStreamingRequest request)
        {
            return base.Channel.StartMulticastStreaming(request);
        }

        public System.Threading.Tasks.Task<StartMulticastStreamingResponse> StartMulticastStreamingAsync(StartMulticastStreamingRequest request)
        {
            return base.Channel.StartMulticastStreamingAsync(request);
        }

        public StopMulticastStreamingResponse StopMulticastStreaming(StopMulticastStreamingRequest request)
        {
            return base.Channel.StopMulticastStreaming(request);
        }

        public System.Threading.Tasks.Task<StopMulticastStreamingResponse> StopMulticastStreamingAsync(StopMulticastStreamingRequest request)
        {
            return base.Channel.StopMulticastStreamingAsync(request);
        }

        public SetSynchronizationPointResponse1 SetSynchronizationPoint(SetSynchronizationPointRequest1 request)
        {
            return base.Channel.SetSynchronizationPoint(request);
        }

        public System.Threading.Tasks.Task<SetSynchronizationPointResponse1> SetSynchronizationPointAsync(SetSynchronizationPointRequest1 request)
        {
            return base.Channel.SetSynchronizationPointAsync(request);
        }

        public GetSnapshotUriResponse GetSnapshotUri(GetSnapshotUriRequest request)
        {
            return base.Channel.GetSnapshotUri(request);
        }

        public System.Threading.Tasks.Task<GetSnapshotUriResponse> GetSnapshotUriAsync(GetSnapshotUriRequest request)
        {
            return base.Channel.GetSnapshotUriAsync(request);
        }

        public GetVideoSourceModesResponse GetVideoSourceModes(GetVideoSourceModesRequest request)
        {
            return base.Channel.GetVideoSourceModes(request);
        }

        public System.Threading.Tasks.Task<GetVideoSourceModesResponse> GetVideoSourceModesAsync(GetVideoSourceModesRequest request)
        {
            return base.Channel.GetVideoSourceModesAsync(request);
        }

        public SetVideoSourceModeResponse SetVideoSourceMode(SetVideoSourceModeRequest request)
        {
            return base.Channel.SetVideoSourceMode(request);
        }

        public System.Threading.Tasks.Task<SetVideoSourceModeResponse> SetVideoSourceModeAsync(SetVideoSourceModeRequest request)
        {
            return base.Channel.SetVideoSourceModeAsync(request);
        }

        public GetOSDsResponse GetOSDs(GetOSDsRequest request)
        {
            return base.Channel.GetOSDs(request);
        }

        public System.Threading.Tasks.Task<GetOSDsResponse> GetOSDsAsync(GetOSDsRequest request)
        {
            return base.Channel.GetOSDsAsync(request);
        }

        public GetOSDResponse GetOSD(GetOSDRequest request)
        {
            return base.Channel.GetOSD(request);
        }

        public System.Threading.Tasks.Task<GetOSDResponse> GetOSDAsync(GetOSDRequest request)
        {
            return base.Channel.GetOSDAsync(request);
        }

        public GetOSDOptionsResponse GetOSDOptions(GetOSDOptionsRequest request)
        {
            return base.Channel.GetOSDOptions(request);
        }

        public System.Threading.Tasks.Task<GetOSDOptionsResponse> GetOSDOptionsAsync(GetOSDOptionsRequest request)
        {
            return base.Channel.GetOSDOptionsAsync(request);
        }

        public SetOSDResponse SetOSD(SetOSDRequest request)
        {
            return base.Channel.SetOSD(request);
        }

        public System.Threading.Tasks.Task<SetOSDResponse> SetOSDAsync(SetOSDRequest request)
        {
            return base.Channel.SetOSDAsync(request);
        }

        public CreateOSDResponse CreateOSD(CreateOSDRequest request)
        {
            return base.Channel.CreateOSD(request);
        }

        public System.Threading.Tasks.Task<CreateOSDResponse> CreateOSDAsync(CreateOSDRequest request)
        {
            return base.Channel.CreateOSDAsync(request);
        }

        public DeleteOSDResponse DeleteOSD(DeleteOSDRequest request)
        {
            return base.Channel.DeleteOSD(request);
        }

        public System.Threading.Tasks.Task<DeleteOSDResponse> DeleteOSDAsync(DeleteOSDRequest request)
        {
            return base.Channel.DeleteOSDAsync(request);
        }
    }
}
