namespace Onvif.Services
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.onvif.org/ver20/analytics/wsdl", ConfigurationName="Services.AnalyticsEnginePort")]
    public interface AnalyticsEnginePort
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/GetServiceCapabilities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(DeviceEntity))]
        Onvif.Services.GetServiceCapabilitiesResponse6 GetServiceCapabilities(Onvif.Services.GetServiceCapabilitiesRequest6 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/GetServiceCapabilities", ReplyAction="*")]
        System.Threading.Tasks.Task<Onvif.Services.GetServiceCapabilitiesResponse6> GetServiceCapabilitiesAsync(Onvif.Services.GetServiceCapabilitiesRequest6 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/GetSupportedAnalyticsModules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(DeviceEntity))]
        Onvif.Services.GetSupportedAnalyticsModulesResponse GetSupportedAnalyticsModules(Onvif.Services.GetSupportedAnalyticsModulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/GetSupportedAnalyticsModules", ReplyAction="*")]
        System.Threading.Tasks.Task<Onvif.Services.GetSupportedAnalyticsModulesResponse> GetSupportedAnalyticsModulesAsync(Onvif.Services.GetSupportedAnalyticsModulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/GetAnalyticsModuleOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(DeviceEntity))]
        Onvif.Services.GetAnalyticsModuleOptionsResponse GetAnalyticsModuleOptions(Onvif.Services.GetAnalyticsModuleOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/GetAnalyticsModuleOptions", ReplyAction="*")]
        System.Threading.Tasks.Task<Onvif.Services.GetAnalyticsModuleOptionsResponse> GetAnalyticsModuleOptionsAsync(Onvif.Services.GetAnalyticsModuleOptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/CreateAnalyticsModules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(DeviceEntity))]
        Onvif.Services.CreateAnalyticsModulesResponse CreateAnalyticsModules(Onvif.Services.CreateAnalyticsModulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/CreateAnalyticsModules", ReplyAction="*")]
        System.Threading.Tasks.Task<Onvif.Services.CreateAnalyticsModulesResponse> CreateAnalyticsModulesAsync(Onvif.Services.CreateAnalyticsModulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/DeleteAnalyticsModules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(DeviceEntity))]
        Onvif.Services.DeleteAnalyticsModulesResponse DeleteAnalyticsModules(Onvif.Services.DeleteAnalyticsModulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/DeleteAnalyticsModules", ReplyAction="*")]
        System.Threading.Tasks.Task<Onvif.Services.DeleteAnalyticsModulesResponse> DeleteAnalyticsModulesAsync(Onvif.Services.DeleteAnalyticsModulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/GetAnalyticsModules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(DeviceEntity))]
        Onvif.Services.GetAnalyticsModulesResponse GetAnalyticsModules(Onvif.Services.GetAnalyticsModulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/GetAnalyticsModules", ReplyAction="*")]
        System.Threading.Tasks.Task<Onvif.Services.GetAnalyticsModulesResponse> GetAnalyticsModulesAsync(Onvif.Services.GetAnalyticsModulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/ModifyAnalyticsModules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(DeviceEntity))]
        Onvif.Services.ModifyAnalyticsModulesResponse ModifyAnalyticsModules(Onvif.Services.ModifyAnalyticsModulesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.onvif.org/ver20/analytics/wsdl/ModifyAnalyticsModules", ReplyAction="*")]
        System.Threading.Tasks.Task<Onvif.Services.ModifyAnalyticsModulesResponse> ModifyAnalyticsModulesAsync(Onvif.Services.ModifyAnalyticsModulesRequest request);
    }
}
