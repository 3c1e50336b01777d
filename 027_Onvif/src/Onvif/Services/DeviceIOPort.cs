namespace Onvif.Services
{
	using System;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", ConfigurationName="Services.DeviceIOPort")]
	public interface DeviceIOPort
	{
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetServiceCapabilities", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetServiceCapabilitiesResponse5 GetServiceCapabilities(GetServiceCapabilitiesRequest5 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetServiceCapabilities", ReplyAction="*")]
		System.Threading.Tasks.Task<GetServiceCapabilitiesResponse5> GetServiceCapabilitiesAsync(GetServiceCapabilitiesRequest5 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetRelayOutputOptions", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetRelayOutputOptionsResponse GetRelayOutputOptions(GetRelayOutputOptionsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetRelayOutputOptions", ReplyAction="*")]
		System.Threading.Tasks.Task<GetRelayOutputOptionsResponse> GetRelayOutputOptionsAsync(GetRelayOutputOptionsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioSources", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetAudioSourcesResponse1 GetAudioSources(GetAudioSourcesRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioSources", ReplyAction="*")]
		System.Threading.Tasks.Task<GetAudioSourcesResponse1> GetAudioSourcesAsync(GetAudioSourcesRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioOutputs", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetAudioOutputsResponse1 GetAudioOutputs(GetAudioOutputsRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioOutputs", ReplyAction="*")]
		System.Threading.Tasks.Task<GetAudioOutputsResponse1> GetAudioOutputsAsync(GetAudioOutputsRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoSources", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetVideoSourcesResponse1 GetVideoSources(GetVideoSourcesRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoSources", ReplyAction="*")]
		System.Threading.Tasks.Task<GetVideoSourcesResponse1> GetVideoSourcesAsync(GetVideoSourcesRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoOutputs", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetVideoOutputsResponse GetVideoOutputs(GetVideoOutputsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoOutputs", ReplyAction="*")]
		System.Threading.Tasks.Task<GetVideoOutputsResponse> GetVideoOutputsAsync(GetVideoOutputsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoSourceConfiguration", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetVideoSourceConfigurationResponse1 GetVideoSourceConfiguration(GetVideoSourceConfigurationRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoSourceConfiguration", ReplyAction="*")]
		System.Threading.Tasks.Task<GetVideoSourceConfigurationResponse1> GetVideoSourceConfigurationAsync(GetVideoSourceConfigurationRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoOutputConfiguration", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetVideoOutputConfigurationResponse GetVideoOutputConfiguration(GetVideoOutputConfigurationRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoOutputConfiguration", ReplyAction="*")]
		System.Threading.Tasks.Task<GetVideoOutputConfigurationResponse> GetVideoOutputConfigurationAsync(GetVideoOutputConfigurationRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioSourceConfiguration", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetAudioSourceConfigurationResponse1 GetAudioSourceConfiguration(GetAudioSourceConfigurationRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioSourceConfiguration", ReplyAction="*")]
		System.Threading.Tasks.Task<GetAudioSourceConfigurationResponse1> GetAudioSourceConfigurationAsync(GetAudioSourceConfigurationRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioOutputConfiguration", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetAudioOutputConfigurationResponse1 GetAudioOutputConfiguration(GetAudioOutputConfigurationRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioOutputConfiguration", ReplyAction="*")]
		System.Threading.Tasks.Task<GetAudioOutputConfigurationResponse1> GetAudioOutputConfigurationAsync(GetAudioOutputConfigurationRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetVideoSourceConfiguration", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		SetVideoSourceConfigurationResponse1 SetVideoSourceConfiguration(SetVideoSourceConfigurationRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetVideoSourceConfiguration", ReplyAction="*")]
		System.Threading.Tasks.Task<SetVideoSourceConfigurationResponse1> SetVideoSourceConfigurationAsync(SetVideoSourceConfigurationRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetVideoOutputConfiguration", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		SetVideoOutputConfigurationResponse SetVideoOutputConfiguration(SetVideoOutputConfigurationRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetVideoOutputConfiguration", ReplyAction="*")]
		System.Threading.Tasks.Task<SetVideoOutputConfigurationResponse> SetVideoOutputConfigurationAsync(SetVideoOutputConfigurationRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetAudioSourceConfiguration", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		SetAudioSourceConfigurationResponse1 SetAudioSourceConfiguration(SetAudioSourceConfigurationRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetAudioSourceConfiguration", ReplyAction="*")]
		System.Threading.Tasks.Task<SetAudioSourceConfigurationResponse1> SetAudioSourceConfigurationAsync(SetAudioSourceConfigurationRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetAudioOutputConfiguration", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		SetAudioOutputConfigurationResponse1 SetAudioOutputConfiguration(SetAudioOutputConfigurationRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetAudioOutputConfiguration", ReplyAction="*")]
		System.Threading.Tasks.Task<SetAudioOutputConfigurationResponse1> SetAudioOutputConfigurationAsync(SetAudioOutputConfigurationRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoSourceConfigurationOptions", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetVideoSourceConfigurationOptionsResponse1 GetVideoSourceConfigurationOptions(GetVideoSourceConfigurationOptionsRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoSourceConfigurationOptions", ReplyAction="*")]
		System.Threading.Tasks.Task<GetVideoSourceConfigurationOptionsResponse1> GetVideoSourceConfigurationOptionsAsync(GetVideoSourceConfigurationOptionsRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoOutputConfigurationOptions", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetVideoOutputConfigurationOptionsResponse GetVideoOutputConfigurationOptions(GetVideoOutputConfigurationOptionsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetVideoOutputConfigurationOptions", ReplyAction="*")]
		System.Threading.Tasks.Task<GetVideoOutputConfigurationOptionsResponse> GetVideoOutputConfigurationOptionsAsync(GetVideoOutputConfigurationOptionsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioSourceConfigurationOptions", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetAudioSourceConfigurationOptionsResponse1 GetAudioSourceConfigurationOptions(GetAudioSourceConfigurationOptionsRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioSourceConfigurationOptions", ReplyAction="*")]
		System.Threading.Tasks.Task<GetAudioSourceConfigurationOptionsResponse1> GetAudioSourceConfigurationOptionsAsync(GetAudioSourceConfigurationOptionsRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioOutputConfigurationOptions", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetAudioOutputConfigurationOptionsResponse1 GetAudioOutputConfigurationOptions(GetAudioOutputConfigurationOptionsRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetAudioOutputConfigurationOptions", ReplyAction="*")]
		System.Threading.Tasks.Task<GetAudioOutputConfigurationOptionsResponse1> GetAudioOutputConfigurationOptionsAsync(GetAudioOutputConfigurationOptionsRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetRelayOutputs", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetRelayOutputsResponse1 GetRelayOutputs(GetRelayOutputsRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetRelayOutputs", ReplyAction="*")]
		System.Threading.Tasks.Task<GetRelayOutputsResponse1> GetRelayOutputsAsync(GetRelayOutputsRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetRelayOutputSettings", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		SetRelayOutputSettingsResponse1 SetRelayOutputSettings(SetRelayOutputSettingsRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetRelayOutputSettings", ReplyAction="*")]
		System.Threading.Tasks.Task<SetRelayOutputSettingsResponse1> SetRelayOutputSettingsAsync(SetRelayOutputSettingsRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetRelayOutputState", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		SetRelayOutputStateResponse1 SetRelayOutputState(SetRelayOutputStateRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetRelayOutputState", ReplyAction="*")]
		System.Threading.Tasks.Task<SetRelayOutputStateResponse1> SetRelayOutputStateAsync(SetRelayOutputStateRequest1 request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetDigitalInputs", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetDigitalInputsResponse GetDigitalInputs(GetDigitalInputsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetDigitalInputs", ReplyAction="*")]
		System.Threading.Tasks.Task<GetDigitalInputsResponse> GetDigitalInputsAsync(GetDigitalInputsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetDigitalInputConfigurationOptions", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetDigitalInputConfigurationOptionsResponse GetDigitalInputConfigurationOptions(GetDigitalInputConfigurationOptionsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetDigitalInputConfigurationOptions", ReplyAction="*")]
		System.Threading.Tasks.Task<GetDigitalInputConfigurationOptionsResponse> GetDigitalInputConfigurationOptionsAsync(GetDigitalInputConfigurationOptionsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetDigitalInputConfigurations", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		SetDigitalInputConfigurationsResponse SetDigitalInputConfigurations(SetDigitalInputConfigurationsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetDigitalInputConfigurations", ReplyAction="*")]
		System.Threading.Tasks.Task<SetDigitalInputConfigurationsResponse> SetDigitalInputConfigurationsAsync(SetDigitalInputConfigurationsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetSerialPorts", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetSerialPortsResponse GetSerialPorts(GetSerialPortsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetSerialPorts", ReplyAction="*")]
		System.Threading.Tasks.Task<GetSerialPortsResponse> GetSerialPortsAsync(GetSerialPortsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetSerialPortConfigurations", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetSerialPortConfigurationResponse GetSerialPortConfiguration(GetSerialPortConfigurationRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetSerialPortConfigurations", ReplyAction="*")]
		System.Threading.Tasks.Task<GetSerialPortConfigurationResponse> GetSerialPortConfigurationAsync(GetSerialPortConfigurationRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetSerialPortConfiguration", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		SetSerialPortConfigurationResponse SetSerialPortConfiguration(SetSerialPortConfigurationRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SetSerialPortConfiguration", ReplyAction="*")]
		System.Threading.Tasks.Task<SetSerialPortConfigurationResponse> SetSerialPortConfigurationAsync(SetSerialPortConfigurationRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetSerialPortConfigurationOptions", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		GetSerialPortConfigurationOptionsResponse GetSerialPortConfigurationOptions(GetSerialPortConfigurationOptionsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/GetSerialPortConfigurationOptions", ReplyAction="*")]
		System.Threading.Tasks.Task<GetSerialPortConfigurationOptionsResponse> GetSerialPortConfigurationOptionsAsync(GetSerialPortConfigurationOptionsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SendReceiveSerialCommand", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		SendReceiveSerialCommandResponse SendReceiveSerialCommand(SendReceiveSerialCommandRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/deviceio/wsdl/SendReceiveSerialCommand", ReplyAction="*")]
		System.Threading.Tasks.Task<SendReceiveSerialCommandResponse> SendReceiveSerialCommandAsync(SendReceiveSerialCommandRequest request);
	}
}
