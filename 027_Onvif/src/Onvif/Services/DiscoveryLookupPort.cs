namespace Onvif.Services
{
	using System;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver10/network/wsdl", ConfigurationName="Services.DiscoveryLookupPort")]
	public interface DiscoveryLookupPort
	{
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/network/wsdl/Probe", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		[System.ServiceModel.ServiceKnownTypeAttribute(typeof(Onvif.DeviceEntity))]
		ProbeResponse Probe(ProbeRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver10/network/wsdl/Probe", ReplyAction="*")]
		System.Threading.Tasks.Task<ProbeResponse> ProbeAsync(ProbeRequest request);
	}
}
