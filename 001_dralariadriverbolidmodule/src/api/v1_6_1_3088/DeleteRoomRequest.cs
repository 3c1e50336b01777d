namespace dralaria.driver.bolid.module.api.v1_6_1_3088;

using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
using System.ServiceModel;

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[DebuggerStepThroughAttribute()]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="DeleteRoom", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class DeleteRoomRequest {
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TRoom Room;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public string Token;
    
    public DeleteRoomRequest() {
    }
    
    public DeleteRoomRequest(TRoom Room, string Token) {
        this.Room = Room;
        this.Token = Token;
    }
}
