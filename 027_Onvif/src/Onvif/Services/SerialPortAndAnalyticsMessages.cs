namespace Onvif.Services
{
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="GetSerialPortConfigurationOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetSerialPortConfigurationOptionsResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public SerialPortConfigurationOptions SerialPortOptions;
        
        public GetSerialPortConfigurationOptionsResponse() {
        }
        
        public GetSerialPortConfigurationOptionsResponse(SerialPortConfigurationOptions SerialPortOptions) {
            this.SerialPortOptions = SerialPortOptions;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="GetSerialPortConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetSerialPortConfigurationRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string SerialPortToken;
        
        public GetSerialPortConfigurationRequest() {
        }
        
        public GetSerialPortConfigurationRequest(string SerialPortToken) {
            this.SerialPortToken = SerialPortToken;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="GetSerialPortConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetSerialPortConfigurationResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public SerialPortConfiguration SerialPortConfiguration;
        
        public GetSerialPortConfigurationResponse() {
        }
        
        public GetSerialPortConfigurationResponse(SerialPortConfiguration SerialPortConfiguration) {
            this.SerialPortConfiguration = SerialPortConfiguration;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="GetSerialPortsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetSerialPortsResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        [XmlElementAttribute("SerialPort")]
        public SerialPort[] SerialPort;
        
        public GetSerialPortsResponse() {
        }
        
        public GetSerialPortsResponse(SerialPort[] SerialPort) {
            this.SerialPort = SerialPort;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="GetServiceCapabilitiesResponse", WrapperNamespace="http://www.onvif.org/ver10/events/wsdl", IsWrapped=true)]
    public partial class GetServiceCapabilitiesResponse1 {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/events/wsdl", Order=0)]
        public Capabilities1 Capabilities;
        
        public GetServiceCapabilitiesResponse1() {
        }
        
        public GetServiceCapabilitiesResponse1(Capabilities1 Capabilities) {
            this.Capabilities = Capabilities;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="GetServiceCapabilitiesResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetServiceCapabilitiesResponse5 {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public Capabilities5 Capabilities;
        
        public GetServiceCapabilitiesResponse5() {
        }
        
        public GetServiceCapabilitiesResponse5(Capabilities5 Capabilities) {
            this.Capabilities = Capabilities;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="GetServiceCapabilitiesResponse", WrapperNamespace="http://www.onvif.org/ver20/analytics/wsdl", IsWrapped=true)]
    public partial class GetServiceCapabilitiesResponse6 {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver20/analytics/wsdl", Order=0)]
        public Capabilities6 Capabilities;
        
        public GetServiceCapabilitiesResponse6() {
        }
        
        public GetServiceCapabilitiesResponse6(Capabilities6 Capabilities) {
            this.Capabilities = Capabilities;
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThroughAttribute()]
	[MessageContractAttribute(WrapperName="GetSupportedAnalyticsModules", WrapperNamespace="http://www.onvif.org/ver20/analytics/wsdl", IsWrapped=true)]
	public partial class GetSupportedAnalyticsModulesRequest {
		
		[MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver20/analytics/wsdl", Order=0)]
		public string ConfigurationToken;
		
		public GetSupportedAnalyticsModulesRequest() {
		}
		
		public GetSupportedAnalyticsModulesRequest(string ConfigurationToken) {
			this.ConfigurationToken = ConfigurationToken;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThroughAttribute()]
	[MessageContractAttribute(WrapperName="GetSupportedAnalyticsModulesResponse", WrapperNamespace="http://www.onvif.org/ver20/analytics/wsdl", IsWrapped=true)]
	public partial class GetSupportedAnalyticsModulesResponse {
		
		[MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver20/analytics/wsdl", Order=0)]
		public SupportedAnalyticsModules SupportedAnalyticsModules;
		
		public GetSupportedAnalyticsModulesResponse() {
		}

		public GetSupportedAnalyticsModulesResponse(SupportedAnalyticsModules SupportedAnalyticsModules) {
			this.SupportedAnalyticsModules = SupportedAnalyticsModules;
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThroughAttribute()]
	[MessageContractAttribute(WrapperName="GetSupportedRules", WrapperNamespace="http://www.onvif.org/ver20/analytics/wsdl", IsWrapped=true)]
	public partial class GetSupportedRulesRequest {
		
		[MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver20/analytics/wsdl", Order=0)]
		public string ConfigurationToken;
		
		public GetSupportedRulesRequest() {
		}
		
		public GetSupportedRulesRequest(string ConfigurationToken) {
			this.ConfigurationToken = ConfigurationToken;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThroughAttribute()]
	[MessageContractAttribute(WrapperName="GetSupportedRulesResponse", WrapperNamespace="http://www.onvif.org/ver20/analytics/wsdl", IsWrapped=true)]
	public partial class GetSupportedRulesResponse {
		
		[MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver20/analytics/wsdl", Order=0)]
		public SupportedRules SupportedRules;
		
		public GetSupportedRulesResponse() {
		}

		public GetSupportedRulesResponse(SupportedRules SupportedRules) {
			this.SupportedRules = SupportedRules;
		}
	}
}
