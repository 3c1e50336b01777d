using System.Xml.Serialization;

#pragma warning disable 1591 

namespace dralaria.lib.onvif.Onvif.Services.Recordings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetRecordingConfiguration", WrapperNamespace="http://www.onvif.org/ver10/recording/wsdl", IsWrapped=true)]
    public class SetRecordingConfigurationRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl", Order=0)]
        public string RecordingToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl", Order=1)]
        public global::Onvif.Services.Recordings.RecordingConfiguration RecordingConfiguration;
        
        public SetRecordingConfigurationRequest()
        {
        }
        
        public SetRecordingConfigurationRequest(string token, global::Onvif.Services.Recordings.RecordingConfiguration config)
        {
	        RecordingToken = token;
	        RecordingConfiguration = config;
        }
    }
}
#pragma warning restore 1591
