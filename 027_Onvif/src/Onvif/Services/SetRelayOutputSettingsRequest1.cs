namespace Onvif.Services {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetRelayOutputSettings", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public class SetRelayOutputSettingsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public Onvif.Services.RelayOutput RelayOutput;
        
        public SetRelayOutputSettingsRequest1() {
        }
        
        public SetRelayOutputSettingsRequest1(Onvif.Services.RelayOutput RelayOutput) {
            this.RelayOutput = RelayOutput;
        }
    }
}
