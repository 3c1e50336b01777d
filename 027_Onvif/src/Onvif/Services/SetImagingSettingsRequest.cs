namespace Onvif.Services {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetImagingSettings", WrapperNamespace="http://www.onvif.org/ver20/imaging/wsdl", IsWrapped=true)]
    public class SetImagingSettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver20/imaging/wsdl", Order=0)]
        public string VideoSourceToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver20/imaging/wsdl", Order=1)]
        public Onvif.Services.ImagingSettings20 ImagingSettings;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver20/imaging/wsdl", Order=2)]
        public bool ForcePersistence;
        
        public SetImagingSettingsRequest() {
        }
        
        public SetImagingSettingsRequest(string VideoSourceToken, Onvif.Services.ImagingSettings20 ImagingSettings, bool ForcePersistence) {
            this.VideoSourceToken = VideoSourceToken;
            this.ImagingSettings = ImagingSettings;
            this.ForcePersistence = ForcePersistence;
        }
    }
}
