namespace dralaria.driver.bolid.module.api.v1_6_1_3088;

using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
using System.ServiceModel;

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[DebuggerStepThroughAttribute()]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="DeleteRoomResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class DeleteRoomResponse {
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultRoom @return;
    
    public DeleteRoomResponse() {
    }
    
    public DeleteRoomResponse(TOperationResultRoom @return) {
        this.@return = @return;
    }
}
