using System.Xml.Serialization;

#pragma warning disable 1591 

namespace dralaria.lib.onvif.Onvif.Services.Recordings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRecordingConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/recording/wsdl", IsWrapped=true)]
    public class GetRecordingConfigurationResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl", Order=0)]
        public global::Onvif.Services.Recordings.RecordingConfiguration RecordingConfiguration;
        
        public GetRecordingConfigurationResponse()
        {
        }
        
        public GetRecordingConfigurationResponse(global::Onvif.Services.Recordings.RecordingConfiguration configuration)
        {
            RecordingConfiguration = configuration;
        }
    }
}
#pragma warning restore 1591
