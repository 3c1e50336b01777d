namespace Onvif.Services
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DeviceClient : System.ServiceModel.ClientBase<Device>, Device
    {

        public DeviceClient()
        {
        }

        public DeviceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        public DeviceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public DeviceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public DeviceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public GetServicesResponse GetServices(GetServicesRequest request)
        {
            return base.Channel.GetServices(request);
        }

        public System.Threading.Tasks.Task<GetServicesResponse> GetServicesAsync(GetServicesRequest request)
        {
            return base.Channel.GetServicesAsync(request);
        }

        public GetServiceCapabilitiesResponse GetServiceCapabilities(GetServiceCapabilitiesRequest request)
        {
            return base.Channel.GetServiceCapabilities(request);
        }

        public System.Threading.Tasks.Task<GetServiceCapabilitiesResponse> GetServiceCapabilitiesAsync(GetServiceCapabilitiesRequest request)
        {
            return base.Channel.GetServiceCapabilitiesAsync(request);
        }

        public GetDeviceInformationResponse GetDeviceInformation(GetDeviceInformationRequest request)
        {
            return base.Channel.GetDeviceInformation(request);
        }

        public System.Threading.Tasks.Task<GetDeviceInformationResponse> GetDeviceInformationAsync(GetDeviceInformationRequest request)
        {
            return base.Channel.GetDeviceInformationAsync(request);
        }

        public SetSystemDateAndTimeResponse SetSystemDateAndTime(SetSystemDateAndTimeRequest request)
        {
            return base.Channel.SetSystemDateAndTime(request);
        }

        public System.Threading.Tasks.Task<SetSystemDateAndTimeResponse> SetSystemDateAndTimeAsync(SetSystemDateAndTimeRequest request)
        {
            return base.Channel.SetSystemDateAndTimeAsync(request);
        }

        public GetSystemDateAndTimeResponse GetSystemDateAndTime(GetSystemDateAndTimeRequest request)
        {
            return base.Channel.GetSystemDateAndTime(request);
        }

        public System.Threading.Tasks.Task<GetSystemDateAndTimeResponse> GetSystemDateAndTimeAsync(GetSystemDateAndTimeRequest request)
        {
            return base.Channel.GetSystemDateAndTimeAsync(request);
        }

        public SetSystemFactoryDefaultResponse SetSystemFactoryDefault(SetSystemFactoryDefaultRequest request)
        {
            return base.Channel.SetSystemFactoryDefault(request);
        }

        public System.Threading.Tasks.Task<SetSystemFactoryDefaultResponse> SetSystemFactoryDefaultAsync(SetSystemFactoryDefaultRequest request)
        {
            return base.Channel.SetSystemFactoryDefaultAsync(request);
        }

        public UpgradeSystemFirmwareResponse UpgradeSystemFirmware(UpgradeSystemFirmwareRequest request)
        {
            return base.Channel.UpgradeSystemFirmware(request);
        }

        public System.Threading.Tasks.Task<UpgradeSystemFirmwareResponse> UpgradeSystemFirmwareAsync(UpgradeSystemFirmwareRequest request)
        {
            return base.Channel.UpgradeSystemFirmwareAsync(request);
        }

        public SystemRebootResponse SystemReboot(SystemRebootRequest request)
        {
            return base.Channel.SystemReboot(request);
        }

        public System.Threading.Tasks.Task<SystemRebootResponse> SystemRebootAsync(SystemRebootRequest request)
        {
            return base.Channel.SystemRebootAsync(request);
        }

        public RestoreSystemResponse RestoreSystem(RestoreSystemRequest request)
        {
            return base.Channel.RestoreSystem(request);
        }

        public System.Threading.Tasks.Task<RestoreSystemResponse> RestoreSystemAsync(RestoreSystemRequest request)
        {
            return base.Channel.RestoreSystemAsync(request);
        }

        public GetSystemBackupResponse GetSystemBackup(GetSystemBackupRequest request)
        {
            return base.Channel.GetSystemBackup(request);
        }

        public System.Threading.Tasks.Task<GetSystemBackupResponse> GetSystemBackupAsync(GetSystemBackupRequest request)
        {
            return base.Channel.GetSystemBackupAsync(request);
        }

        public GetSystemLogResponse GetSystemLog(GetSystemLogRequest request)
        {
            return base.Channel.GetSystemLog(request);
        }

        public System.Threading.Tasks.Task<GetSystemLogResponse> GetSystemLogAsync(GetSystemLogRequest request)
        {
            return base.Channel.GetSystemLogAsync(request);
        }

        public GetSystemSupportInformationResponse GetSystemSupportInformation(GetSystemSupportInformationRequest request)
        {
            return base.Channel.GetSystemSupportInformation(request);
        }

        public System.Threading.Tasks.Task<GetSystemSupportInformationResponse> GetSystemSupportInformationAsync(GetSystemSupportInformationRequest request)
        {
            return base.Channel.GetSystemSupportInformationAsync(request);
        }

        public GetScopesResponse GetScopes(GetScopesRequest request)
        {
            return base.Channel.GetScopes(request);
        }

        public System.Threading.Tasks.Task<GetScopesResponse> GetScopesAsync(GetScopesRequest request)
        {
            return base.Channel.GetScopesAsync(request);
        }

        public SetScopesResponse SetScopes(SetScopesRequest request)
        {
            return base.Channel.SetScopes(request);
        }

        public System.Threading.Tasks.Task<SetScopesResponse> SetScopesAsync(SetScopesRequest request)
        {
            return base.Channel.SetScopesAsync(request);
        }

        public AddScopesResponse AddScopes(AddScopesRequest request)
        {
            return base.Channel.AddScopes(request);
        }

        public System.Threading.Tasks.Task<AddScopesResponse> AddScopesAsync(AddScopesRequest request)
        {
            return base.Channel.AddScopesAsync(request);
        }

        public RemoveScopesResponse RemoveScopes(RemoveScopesRequest request)
        {
            return base.Channel.RemoveScopes(request);
        }

        public System.Threading.Tasks.Task<RemoveScopesResponse> RemoveScopesAsync(RemoveScopesRequest request)
        {
            return base.Channel.RemoveScopesAsync(request);
        }

        public GetDiscoveryModeResponse GetDiscoveryMode(GetDiscoveryModeRequest request)
        {
            return base.Channel.GetDiscoveryMode(request);
        }

        public System.Threading.Tasks.Task<GetDiscoveryModeResponse> GetDiscoveryModeAsync(GetDiscoveryModeRequest request)
        {
            return base.Channel.GetDiscoveryModeAsync(request);
        }

        public SetDiscoveryModeResponse SetDiscoveryMode(SetDiscoveryModeRequest request)
        {
            return base.Channel.SetDiscoveryMode(request);
        }

        public System.Threading.Tasks.Task<SetDiscoveryModeResponse> SetDiscoveryModeAsync(SetDiscoveryModeRequest request)
        {
            return base.Channel.SetDiscoveryModeAsync(request);
        }

        public GetRemoteDiscoveryModeResponse GetRemoteDiscoveryMode(GetRemoteDiscoveryModeRequest request)
        {
            return base.Channel.GetRemoteDiscoveryMode(request);
        }

        public System.Threading.Tasks.Task<GetRemoteDiscoveryModeResponse> GetRemoteDiscoveryModeAsync(GetRemoteDiscoveryModeRequest request)
        {
            return base.Channel.GetRemoteDiscoveryModeAsync(request);
        }

        public SetRemoteDiscoveryModeResponse SetRemoteDiscoveryMode(SetRemoteDiscoveryModeRequest request)
        {
            return base.Channel.SetRemoteDiscoveryMode(request);
        }

        public System.Threading.Tasks.Task<SetRemoteDiscoveryModeResponse> SetRemoteDiscoveryModeAsync(SetRemoteDiscoveryModeRequest request)
        {
            return base.Channel.SetRemoteDiscoveryModeAsync(request);
        }

        public GetDPAddressesResponse GetDPAddresses(GetDPAddressesRequest request)
        {
            return base.Channel.GetDPAddresses(request);
        }

        public System.Threading.Tasks.Task<GetDPAddressesResponse> GetDPAddressesAsync(GetDPAddressesRequest request)
        {
            return base.Channel.GetDPAddressesAsync(request);
        }

        public SetDPAddressesResponse SetDPAddresses(SetDPAddressesRequest request)
        {
            return base.Channel.SetDPAddresses(request);
        }

        public System.Threading.Tasks.Task<SetDPAddressesResponse> SetDPAddressesAsync(SetDPAddressesRequest request)
        {
            return base.Channel.SetDPAddressesAsync(request);
        }

        public GetEndpointReferenceResponse GetEndpointReference(GetEndpointReferenceRequest request)
        {
            return base.Channel.GetEndpointReference(request);
        }

        public System.Threading.Tasks.Task<GetEndpointReferenceResponse> GetEndpointReferenceAsync(GetEndpointReferenceRequest request)
        {
            return base.Channel.GetEndpointReferenceAsync(request);
        }

        public GetRemoteUserResponse GetRemoteUser(GetRemoteUserRequest request)
        {
            return base.Channel.GetRemoteUser(request);
        }

        public System.Threading.Tasks.Task<GetRemoteUserResponse> GetRemoteUserAsync(GetRemoteUserRequest request)
        {
            return base.Channel.GetRemoteUserAsync(request);
        }

        public SetRemoteUserResponse SetRemoteUser(SetRemoteUserRequest request)
        {
            return base.Channel.SetRemoteUser(request);
        }

        public System.Threading.Tasks.Task<SetRemoteUserResponse> SetRemoteUserAsync(SetRemoteUserRequest request)
        {
            return base.Channel.SetRemoteUserAsync(request);
        }

        public GetUsersResponse GetUsers(GetUsersRequest request)
        {
            return base.Channel.GetUsers(request);
        }

        public System.Threading.Tasks.Task<GetUsersResponse> GetUsersAsync(GetUsersRequest request)
        {
            return base.Channel.GetUsersAsync(request);
        }

        public CreateUsersResponse CreateUsers(CreateUsersRequest request)
        {
            return base.Channel.CreateUsers(request);
        }

        public System.Threading.Tasks.Task<CreateUsersResponse> CreateUsersAsync(CreateUsersRequest request)
        {
            return base.Channel.CreateUsersAsync(request);
        }

        public DeleteUsersResponse DeleteUsers(DeleteUsersRequest request)
        {
            return base.Channel.DeleteUsers(request);
        }

        public System.Threading.Tasks.Task<DeleteUsersResponse> DeleteUsersAsync(DeleteUsersRequest request)
        {
            return base.Channel.DeleteUsersAsync(request);
        }

        public SetUserResponse SetUser(SetUserRequest request)
        {
            return base.Channel.SetUser(request);
        }

        public System.Threading.Tasks.Task<SetUserResponse> SetUserAsync(SetUserRequest request)
        {
            return base.Channel.SetUserAsync(request);
        }

        public GetWsdlUrlResponse GetWsdlUrl(GetWsdlUrlRequest request)
        {
            return base.Channel.GetWsdlUrl(request);
        }

        public System.Threading.Tasks.Task<GetWsdlUrlResponse> GetWsdlUrlAsync(GetWsdlUrlRequest request)
        {
            return base.Channel.GetWsdlUrlAsync(request);
        }

        public GetCapabilitiesResponse GetCapabilities(GetCapabilitiesRequest request)
        {
            return base.Channel.GetCapabilities(request);
        }

        public System.Threading.Tasks.Task<GetCapabilitiesResponse> GetCapabilitiesAsync(GetCapabilitiesRequest request)
        {
            return base.Channel.GetCapabilitiesAsync(request);
        }

        public GetHostnameResponse GetHostname(GetHostnameRequest request)
        {
            return base.Channel.GetHostname(request);
        }

        public System.Threading.Tasks.Task<GetHostnameResponse> GetHostnameAsync(GetHostnameRequest request)
        {
            return base.Channel.GetHostnameAsync(request);
        }

        public SetHostnameResponse SetHostname(SetHostnameRequest request)
        {
            return base.Channel.SetHostname(request);
        }

        public System.Threading.Tasks.Task<SetHostnameResponse> SetHostnameAsync(SetHostnameRequest request)
        {
            return base.Channel.SetHostnameAsync(request);
        }

        public SetHostnameFromDHCPResponse SetHostnameFromDHCP(SetHostnameFromDHCPRequest request)
        {
            return base.Channel.SetHostnameFromDHCP(request);
        }

        public System.Threading.Tasks.Task<SetHostnameFromDHCPResponse> SetHostnameFromDHCPAsync(SetHostnameFromDHCPRequest request)
        {
            return base.Channel.SetHostnameFromDHCPAsync(request);
        }

        public GetDNSResponse GetDNS(GetDNSRequest request)
        {
            return base.Channel.GetDNS(request);
        }

        public System.Threading.Tasks.Task<GetDNSResponse> GetDNSAsync(GetDNSRequest request)
        {
            return base.Channel.GetDNSAsync(request);
        }

        public SetDNSResponse SetDNS(SetDNSRequest request)
        {
            return base.Channel.SetDNS(request);
        }

        public System.Threading.Tasks.Task<SetDNSResponse> SetDNSAsync(SetDNSRequest request)
        {
            return base.Channel.SetDNSAsync(request);
        }

        public GetNTPResponse GetNTP(GetNTPRequest request)
        {
            return base.Channel.GetNTP(request);
        }

        public System.Threading.Tasks.Task<GetNTPResponse> GetNTPAsync(GetNTPRequest request)
        {
            return base.Channel.GetNTPAsync(request);
        }

        public SetNTPResponse SetNTP(SetNTPRequest request)
        {
            return base.Channel.SetNTP(request);
        }

        public System.Threading.Tasks.Task<SetNTPResponse> SetNTPAsync(SetNTPRequest request)
        {
            return base.Channel.SetNTPAsync(request);
        }

        public GetDynamicDNSResponse GetDynamicDNS(GetDynamicDNSRequest request)
        {
            return base.Channel.GetDynamicDNS(request);
        }

        public System.Threading.Tasks.Task<GetDynamicDNSResponse> GetDynamicDNSAsync(GetDynamicDNSRequest request)
        {
            return base.Channel.GetDynamicDNSAsync(request);
        }

        public SetDynamicDNSResponse SetDynamicDNS(SetDynamicDNSRequest request)
        {
            return base.Channel.SetDynamicDNS(request);
        }

        public System.Threading.Tasks.Task<SetDynamicDNSResponse> SetDynamicDNSAsync(SetDynamicDNSRequest request)
        {
            return base.Channel.SetDynamicDNSAsync(request);
        }

        public GetNetworkInterfacesResponse GetNetworkInterfaces(GetNetworkInterfacesRequest request)
        {
            return base.Channel.GetNetworkInterfaces(request);
        }

        public System.Threading.Tasks.Task<GetNetworkInterfacesResponse> GetNetworkInterfacesAsync(GetNetworkInterfacesRequest request)
        {
            return base.Channel.GetNetworkInterfacesAsync(request);
        }

        public SetNetworkInterfacesResponse SetNetworkInterfaces(SetNetworkInterfacesRequest request)
        {
            return base.Channel.SetNetworkInterfaces(request);
        }

        public System.Threading.Tasks.Task<SetNetworkInterfacesResponse> SetNetworkInterfacesAsync(SetNetworkInterfacesRequest request)
        {
            return base.Channel.SetNetworkInterfacesAsync(request);
        }

        public GetNetworkProtocolsResponse GetNetworkProtocols(GetNetworkProtocolsRequest request)
        {
            return base.Channel.GetNetworkProtocols(request);
        }

        public System.Threading.Tasks.Task<GetNetworkProtocolsResponse> GetNetworkProtocolsAsync(GetNetworkProtocolsRequest request)
        {
            return base.Channel.GetNetworkProtocolsAsync(request);
        }

        public SetNetworkProtocolsResponse SetNetworkProtocols(SetNetworkProtocolsRequest request)
        {
            return base.Channel.SetNetworkProtocols(request);
        }

        public System.Threading.Tasks.Task<SetNetworkProtocolsResponse> SetNetworkProtocolsAsync(SetNetworkProtocolsRequest request)
        {
            return base.Channel.SetNetworkProtocolsAsync(request);
        }

        public GetNetworkDefaultGatewayResponse GetNetworkDefaultGateway(GetNetworkDefaultGatewayRequest request)
        {
            return base.Channel.GetNetworkDefaultGateway(request);
        }

        public System.Threading.Tasks.Task<GetNetworkDefaultGatewayResponse> GetNetworkDefaultGatewayAsync(GetNetworkDefaultGatewayRequest request)
        {
            return base.Channel.GetNetworkDefaultGatewayAsync(request);
        }

        public SetNetworkDefaultGatewayResponse SetNetworkDefaultGateway(SetNetworkDefaultGatewayRequest request)
        {
            return base.Channel.SetNetworkDefaultGateway(request);
        }

        public System.Threading.Tasks.Task<SetNetworkDefaultGatewayResponse> SetNetworkDefaultGatewayAsync(SetNetworkDefaultGatewayRequest request)
        {
            return base.Channel.SetNetworkDefaultGatewayAsync(request);
        }

        public GetZeroConfigurationResponse GetZeroConfiguration(GetZeroConfigurationRequest request)
        {
            return base.Channel.GetZeroConfiguration(request);
        }

        public System.Threading.Tasks.Task<GetZeroConfigurationResponse> GetZeroConfigurationAsync(GetZeroConfigurationRequest request)
        {
            return base.Channel.GetZeroConfigurationAsync(request);
        }

        public SetZeroConfigurationResponse SetZeroConfiguration(SetZeroConfigurationRequest request)
        {
            return base.Channel.SetZeroConfiguration(request);
        }

        public System.Threading.Tasks.Task<SetZeroConfigurationResponse> SetZeroConfigurationAsync(SetZeroConfigurationRequest request)
        {
            return base.Channel.SetZeroConfigurationAsync(request);
        }

        public GetIPAddressFilterResponse GetIPAddressFilter(GetIPAddressFilterRequest request)
        {
            return base.Channel.GetIPAddressFilter(request);
        }

        public System.Threading.Tasks.Task<GetIPAddressFilterResponse> GetIPAddressFilterAsync(GetIPAddressFilterRequest request)
        {
            return base.Channel.GetIPAddressFilterAsync(request);
        }

        public SetIPAddressFilterResponse SetIPAddressFilter(SetIPAddressFilterRequest request)
        {
            return base.Channel.SetIPAddressFilter(request);
        }

        public System.Threading.Tasks.Task<SetIPAddressFilterResponse> SetIPAddressFilterAsync(SetIPAddressFilterRequest request)
        {
            return base.Channel.SetIPAddressFilterAsync(request);
        }

        public AddIPAddressFilterResponse AddIPAddressFilter(AddIPAddressFilterRequest request)
        {
            return base.Channel.AddIPAddressFilter(request);
        }

        public System.Threading.Tasks.Task<AddIPAddressFilterResponse> AddIPAddressFilterAsync(AddIPAddressFilterRequest request)
        {
            return base.Channel.AddIPAddressFilterAsync(request);
        }

        public RemoveIPAddressFilterResponse RemoveIPAddressFilter(RemoveIPAddressFilterRequest request)
        {
            return base.Channel.RemoveIPAddressFilter(request);
        }

        public System.Threading.Tasks.Task<RemoveIPAddressFilterResponse> RemoveIPAddressFilterAsync(RemoveIPAddressFilterRequest request)
        {
            return base.Channel.RemoveIPAddressFilterAsync(request);
        }

        public GetAccessPolicyResponse GetAccessPolicy(GetAccessPolicyRequest request)
        {
            return base.Channel.GetAccessPolicy(request);
        }

        public System.Threading.Tasks.Task<GetAccessPolicyResponse> GetAccessPolicyAsync(GetAccessPolicyRequest request)
        {
            return base.Channel.GetAccessPolicyAsync(request);
        }

        public SetAccessPolicyResponse SetAccessPolicy(SetAccessPolicyRequest request)
        {
            return base.Channel.SetAccessPolicy(request);
        }

        public System.Threading.Tasks.Task<SetAccessPolicyResponse> SetAccessPolicyAsync(SetAccessPolicyRequest request)
        {
            return base.Channel.SetAccessPolicyAsync(request);
        }

        public CreateCertificateResponse CreateCertificate(CreateCertificateRequest request)
        {
            return base.Channel.CreateCertificate(request);
        }

        public System.Threading.Tasks.Task<CreateCertificateResponse> CreateCertificateAsync(CreateCertificateRequest request)
        {
            return base.Channel.CreateCertificateAsync(request);
        }

        public GetCertificatesResponse GetCertificates(GetCertificatesRequest request)
        {
            return base.Channel.GetCertificates(request);
        }

        public System.Threading.Tasks.Task<GetCertificatesResponse> GetCertificatesAsync(GetCertificatesRequest request)
        {
            return base.Channel.GetCertificatesAsync(request);
        }

        public GetCertificatesStatusResponse GetCertificatesStatus(GetCertificatesStatusRequest request)
        {
            return base.Channel.GetCertificatesStatus(request);
        }

        public System.Threading.Tasks.Task<GetCertificatesStatusResponse> GetCertificatesStatusAsync(GetCertificatesStatusRequest request)
        {
            return base.Channel.GetCertificatesStatusAsync(request);
        }

        public SetCertificatesStatusResponse SetCertificatesStatus(SetCertificatesStatusRequest request)
        {
            return base.Channel.SetCertificatesStatus(request);
        }

        public System.Threading.Tasks.Task<SetCertificatesStatusResponse> SetCertificatesStatusAsync(SetCertificatesStatusRequest request)
        {
            return base.Channel.SetCertificatesStatusAsync(request);
        }

        public DeleteCertificatesResponse DeleteCertificates(DeleteCertificatesRequest request)
        {
            return base.Channel.DeleteCertificates(request);
        }

        public System.Threading.Tasks.Task<DeleteCertificatesResponse> DeleteCertificatesAsync(DeleteCertificatesRequest request)
        {
            return base.Channel.DeleteCertificatesAsync(request);
        }

        public GetPkcs10RequestResponse GetPkcs10Request(GetPkcs10RequestRequest request)
        {
            return base.Channel.GetPkcs10Request(request);
        }

        public System.Threading.Tasks.Task<GetPkcs10RequestResponse> GetPkcs10RequestAsync(GetPkcs10RequestRequest request)
        {
            return base.Channel.GetPkcs10RequestAsync(request);
        }

        public LoadCertificatesResponse LoadCertificates(LoadCertificatesRequest request)
        {
            return base.Channel.LoadCertificates(request);
        }

        public System.Threading.Tasks.Task<LoadCertificatesResponse> LoadCertificatesAsync(LoadCertificatesRequest request)
        {
            return base.Channel.LoadCertificatesAsync(request);
        }

        public GetClientCertificateModeResponse GetClientCertificateMode(GetClientCertificateModeRequest request)
        {
            return base.Channel.GetClientCertificateMode(request);
        }

        public System.Threading.Tasks.Task<GetClientCertificateModeResponse> GetClientCertificateModeAsync(GetClientCertificateModeRequest request)
        {
            return base.Channel.GetClientCertificateModeAsync(request);
        }

        public SetClientCertificateModeResponse SetClientCertificateMode(SetClientCertificateModeRequest request)
        {
            return base.Channel.SetClientCertificateMode(request);
        }

        public System.Threading.Tasks.Task<SetClientCertificateModeResponse> SetClientCertificateModeAsync(SetClientCertificateModeRequest request)
        {
            return base.Channel.SetClientCertificateModeAsync(request);
        }

        public GetRelayOutputsResponse GetRelayOutputs(GetRelayOutputsRequest request)
        {
            return base.Channel.GetRelayOutputs(request);
        }

        public System.Threading.Tasks.Task<GetRelayOutputsResponse> GetRelayOutputsAsync(GetRelayOutputsRequest request)
        {
            return base.Channel.GetRelayOutputsAsync(request);
        }

        public SetRelayOutputSettingsResponse SetRelayOutputSettings(SetRelayOutputSettingsRequest request)
        {
            return base.Channel.SetRelayOutputSettings(request);
        }

        public System.Threading.Tasks.Task<SetRelayOutputSettingsResponse> SetRelayOutputSettingsAsync(SetRelayOutputSettingsRequest request)
        {
            return base.Channel.SetRelayOutputSettingsAsync(request);
        }

        public SetRelayOutputStateResponse SetRelayOutputState(SetRelayOutputStateRequest request)
        {
            return base.Channel.SetRelayOutputState(request);
        }

        public System.Threading.Tasks.Task<SetRelayOutputStateResponse> SetRelayOutputStateAsync(SetRelayOutputStateRequest request)
        {
            return base.Channel.SetRelayOutputStateAsync(request);
        }

        public SendAuxiliaryCommandResponse SendAuxiliaryCommand(SendAuxiliaryCommandRequest request)
        {
            return base.Channel.SendAuxiliaryCommand(request);
        }

        public System.Threading.Tasks.Task<SendAuxiliaryCommandResponse> SendAuxiliaryCommandAsync(SendAuxiliaryCommandRequest request)
        {
            return base.Channel.SendAuxiliaryCommandAsync(request);
        }

        public GetCACertificatesResponse GetCACertificates(GetCACertificatesRequest request)
        {
            return base.Channel.GetCACertificates(request);
        }

        public System.Threading.Tasks.Task<GetCACertificatesResponse> GetCACertificatesAsync(GetCACertificatesRequest request)
        {
            return base.Channel.GetCACertificatesAsync(request);
        }

        public LoadCertificateWithPrivateKeyResponse LoadCertificateWithPrivateKey(LoadCertificateWithPrivateKeyRequest request)
        {
            return base.Channel.LoadCertificateWithPrivateKey(request);
        }

        public System.Threading.Tasks.Task<LoadCertificateWithPrivateKeyResponse> LoadCertificateWithPrivateKeyAsync(LoadCertificateWithPrivateKeyRequest request)
        {
            return base.Channel.LoadCertificateWithPrivateKeyAsync(request);
        }

        public GetCertificateInformationResponse GetCertificateInformation(GetCertificateInformationRequest request)
        {
            return base.Channel.GetCertificateInformation(request);
        }

        public System.Threading.Tasks.Task<GetCertificateInformationResponse> GetCertificateInformationAsync(GetCertificateInformationRequest request)
        {
            return base.Channel.GetCertificateInformationAsync(request);
        }

        public LoadCACertificatesResponse LoadCACertificates(LoadCACertificatesRequest request)
        {
            return base.Channel.LoadCACertificates(request);
        }

        public System.Threading.Tasks.Task<LoadCACertificatesResponse> LoadCACertificatesAsync(LoadCACertificatesRequest request)
        {
            return base.Channel.LoadCACertificatesAsync(request);
        }

        public CreateDot1XConfigurationResponse CreateDot1XConfiguration(CreateDot1XConfigurationRequest request)
        {
            return base.Channel.CreateDot1XConfiguration(request);
        }

        public System.Threading.Tasks.Task<CreateDot1XConfigurationResponse> CreateDot1XConfigurationAsync(CreateDot1XConfigurationRequest request)
        {
            return base.Channel.CreateDot1XConfigurationAsync(request);
        }

        public SetDot1XConfigurationResponse SetDot1XConfiguration(SetDot1XConfigurationRequest request)
        {
            return base.Channel.SetDot1XConfiguration(request);
        }

        public System.Threading.Tasks.Task<SetDot1XConfigurationResponse> SetDot1XConfigurationAsync(SetDot1XConfigurationRequest request)
        {
            return base.Channel.SetDot1XConfigurationAsync(request);
        }

        public GetDot1XConfigurationResponse GetDot1XConfiguration(GetDot1XConfigurationRequest request)
        {
            return base.Channel.GetDot1XConfiguration(request);
        }

        public System.Threading.Tasks.Task<GetDot1XConfigurationResponse> GetDot1XConfigurationAsync(GetDot1XConfigurationRequest request)
        {
            return base.Channel.GetDot1XConfigurationAsync(request);
        }

        public GetDot1XConfigurationsResponse GetDot1XConfigurations(GetDot1XConfigurationsRequest request)
        {
            return base.Channel.GetDot1XConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetDot1XConfigurationsResponse> GetDot1XConfigurationsAsync(GetDot1XConfigurationsRequest request)
        {
            return base.Channel.GetDot1XConfigurationsAsync(request);
        }

        public DeleteDot1XConfigurationResponse DeleteDot1XConfiguration(DeleteDot1XConfigurationRequest request)
        {
            return base.Channel.DeleteDot1XConfiguration(request);
        }

        public System.Threading.Tasks.Task<DeleteDot1XConfigurationResponse> DeleteDot1XConfigurationAsync(DeleteDot1XConfigurationRequest request)
        {
            return base.Channel.DeleteDot1XConfigurationAsync(request);
        }

        public GetDot11CapabilitiesResponse GetDot11Capabilities(GetDot11CapabilitiesRequest request)
        {
            return base.Channel.GetDot11Capabilities(request);
        }

        public System.Threading.Tasks.Task<GetDot11CapabilitiesResponse> GetDot11CapabilitiesAsync(GetDot11CapabilitiesRequest request)
        {
            return base.Channel.GetDot11CapabilitiesAsync(request);
        }

        public GetDot11StatusResponse GetDot11Status(GetDot11StatusRequest request)
        {
            return base.Channel.GetDot11Status(request);
        }

        public System.Threading.Tasks.Task<GetDot11StatusResponse> GetDot11StatusAsync(GetDot11StatusRequest request)
        {
            return base.Channel.GetDot11StatusAsync(request);
        }

        public ScanAvailableDot11NetworksResponse ScanAvailableDot11Networks(ScanAvailableDot11NetworksRequest request)
        {
            return base.Channel.ScanAvailableDot11Networks(request);
        }

        public System.Threading.Tasks.Task<ScanAvailableDot11NetworksResponse> ScanAvailableDot11NetworksAsync(ScanAvailableDot11NetworksRequest request)
        {
            return base.Channel.ScanAvailableDot11NetworksAsync(request);
        }

        public GetSystemUrisResponse GetSystemUris(GetSystemUrisRequest request)
        {
            return base.Channel.GetSystemUris(request);
        }

        public System.Threading.Tasks.Task<GetSystemUrisResponse> GetSystemUrisAsync(GetSystemUrisRequest request)
        {
            return base.Channel.GetSystemUrisAsync(request);
        }

        public StartFirmwareUpgradeResponse StartFirmwareUpgrade(StartFirmwareUpgradeRequest request)
        {
            return base.Channel.StartFirmwareUpgrade(request);
        }

        public System.Threading.Tasks.Task<StartFirmwareUpgradeResponse> StartFirmwareUpgradeAsync(StartFirmwareUpgradeRequest request)
        {
            return base.Channel.StartFirmwareUpgradeAsync(request);
        }

        public StartSystemRestoreResponse StartSystemRestore(StartSystemRestoreRequest request)
        {
            return base.Channel.StartSystemRestore(request);
        }

        public System.Threading.Tasks.Task<StartSystemRestoreResponse> StartSystemRestoreAsync(StartSystemRestoreRequest request)
        {
            return base.Channel.StartSystemRestoreAsync(request);
        }

        public GetStorageConfigurationsResponse GetStorageConfigurations(GetStorageConfigurationsRequest request)
        {
            return base.Channel.GetStorageConfigurations(request);
        }

        public System.Threading.Tasks.Task<GetStorageConfigurationsResponse> GetStorageConfigurationsAsync(GetStorageConfigurationsRequest request)
        {
            return base.Channel.GetStorageConfigurationsAsync(request);
        }

        public CreateStorageConfigurationResponse CreateStorageConfiguration(CreateStorageConfigurationRequest request)
        {
            return base.Channel.CreateStorageConfiguration(request);
        }

        public System.Threading.Tasks.Task<CreateStorageConfigurationResponse> CreateStorageConfigurationAsync(CreateStorageConfigurationRequest request)
        {
            return base.Channel.CreateStorageConfigurationAsync(request);
        }

        public GetStorageConfigurationResponse GetStorageConfiguration(GetStorageConfigurationRequest request)
        {
            return base.Channel.GetStorageConfiguration(request);
        }

        public System.Threading.Tasks.Task<GetStorageConfigurationResponse> GetStorageConfigurationAsync(GetStorageConfigurationRequest request)
        {
            return base.Channel.GetStorageConfigurationAsync(request);
        }

        public SetStorageConfigurationResponse SetStorageConfiguration(SetStorageConfigurationRequest request)
        {
            return base.Channel.SetStorageConfiguration(request);
        }

        public System.Threading.Tasks.Task<SetStorageConfigurationResponse> SetStorageConfigurationAsync(SetStorageConfigurationRequest request)
        {
            return base.Channel.SetStorageConfigurationAsync(request);
        }

        public DeleteStorageConfigurationResponse DeleteStorageConfiguration(DeleteStorageConfigurationRequest request)
        {
            return base.Channel.DeleteStorageConfiguration(request);
        }

        public System.Threading.Tasks.Task<DeleteStorageConfigurationResponse> DeleteStorageConfigurationAsync(DeleteStorageConfigurationRequest request)
        {
            return base.Channel.DeleteStorageConfigurationAsync(request);
        }

        public GetGeoLocationResponse GetGeoLocation(GetGeoLocationRequest request)
        {
            return base.Channel.GetGeoLocation(request);
        }

        public System.Threading.Tasks.Task<GetGeoLocationResponse> GetGeoLocationAsync(GetGeoLocationRequest request)
        {
            return base.Channel.GetGeoLocationAsync(request);
        }

        public SetGeoLocationResponse SetGeoLocation(SetGeoLocationRequest request)
        {
            return base.Channel.SetGeoLocation(request);
        }

        public System.Threading.Tasks.Task<SetGeoLocationResponse> SetGeoLocationAsync(SetGeoLocationRequest request)
        {
            return base.Channel.SetGeoLocationAsync(request);
        }

        public DeleteGeoLocationResponse DeleteGeoLocation(DeleteGeoLocationRequest request)
        {
            return base.Channel.DeleteGeoLocation(request);
        }

        public System.Threading.Tasks.Task<DeleteGeoLocationResponse> DeleteGeoLocationAsync(DeleteGeoLocationRequest request)
        {
            return base.Channel.DeleteGeoLocationAsync(request);
        }
    }
}
