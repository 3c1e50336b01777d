namespace Onvif.Services {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetSerialPortConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetSerialPortConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public Onvif.Services.SerialPortConfiguration SerialPortConfiguration;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=1)]
        public bool ForcePersistance;
        
        public SetSerialPortConfigurationRequest() {
        }
        
        public SetSerialPortConfigurationRequest(Onvif.Services.SerialPortConfiguration SerialPortConfiguration, bool ForcePersistance) {
            this.SerialPortConfiguration = SerialPortConfiguration;
            this.ForcePersistance = ForcePersistance;
        }
    }
}
