using System.Xml.Serialization;

#pragma warning disable 1591

namespace dralaria.lib.onvif.Onvif.Services.Recordings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRecordingConfiguration", WrapperNamespace="http://www.onvif.org/ver10/recording/wsdl", IsWrapped=true)]
    public class GetRecordingConfigurationRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl", Order=0)]
        public string RecordingToken;
        
        public GetRecordingConfigurationRequest()
        {
        }
        
        public GetRecordingConfigurationRequest(string token)
        {
            RecordingToken = token;
        }
    }
}
#pragma warning restore 1591
