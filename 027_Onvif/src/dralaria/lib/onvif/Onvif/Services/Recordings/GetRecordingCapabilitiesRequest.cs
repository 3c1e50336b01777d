#pragma warning disable 1591

namespace dralaria.lib.onvif.Onvif.Services.Recordings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServiceCapabilities", WrapperNamespace="http://www.onvif.org/ver10/recording/wsdl", IsWrapped=true)]
	public class GetRecordingCapabilitiesRequest
    {
        public GetRecordingCapabilitiesRequest()
        {
        }
    }
}
#pragma warning restore 1591
