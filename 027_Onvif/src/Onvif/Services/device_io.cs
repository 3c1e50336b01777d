namespace Onvif.Services {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRelayOutputOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetRelayOutputOptionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string RelayOutputToken;
        
        public GetRelayOutputOptionsRequest() {
        }
        
        public GetRelayOutputOptionsRequest(string RelayOutputToken) {
            this.RelayOutputToken = RelayOutputToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRelayOutputOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetRelayOutputOptionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RelayOutputOptions")]
        public RelayOutputOptions[] RelayOutputOptions;
        
        public GetRelayOutputOptionsResponse() {
        }
        
        public GetRelayOutputOptionsResponse(RelayOutputOptions[] RelayOutputOptions) {
            this.RelayOutputOptions = RelayOutputOptions;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSerialPortConfigurationOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetSerialPortConfigurationOptionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string SerialPortToken;
        
        public GetSerialPortConfigurationOptionsRequest() {
        }
        
        public GetSerialPortConfigurationOptionsRequest(string SerialPortToken) {
            this.SerialPortToken = SerialPortToken;
        }
    }
}
