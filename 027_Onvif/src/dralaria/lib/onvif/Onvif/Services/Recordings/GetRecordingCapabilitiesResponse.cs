using System.Xml.Serialization;

#pragma warning disable 1591 

namespace dralaria.lib.onvif.Onvif.Services.Recordings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilitiesResponse", WrapperNamespace="http://www.onvif.org/ver10/recording/wsdl", IsWrapped=true)]
    public class GetRecordingCapabilitiesResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl", Order=0)]
        public global::Onvif.Services.Recordings.RecordCapabilities Capabilities;
        
        public GetRecordingCapabilitiesResponse()
        {
        }
        
        public GetRecordingCapabilitiesResponse(global::Onvif.Services.Recordings.RecordCapabilities Capabilities)
        {
            this.Capabilities = Capabilities;
        }
    }
}
#pragma warning restore 1591
