namespace dralaria.driver.bolid.module.api.v2_0_0_3088 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetKeysCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetKeysCountRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int CodeType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public int PersonId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public TPersonData[] Persons;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public TAccessLevel[] AccessLevels;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public string Token;
        
        public GetKeysCountRequest() {
        }
        
        public GetKeysCountRequest(
                    int CodeType, 
                    int PersonId, 
                    TPersonData[] Persons, 
                    TAccessLevel[] AccessLevels, 
                    string Token) {
            this.CodeType = CodeType;
            this.PersonId = PersonId;
            this.Persons = Persons;
            this.AccessLevels = AccessLevels;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetKeysCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetKeysCountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultInt @return;
        
        public GetKeysCountResponse() {
        }
        
        public GetKeysCountResponse(TOperationResultInt @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetKeys", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetKeysRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int CodeType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public int PersonId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public TPersonData[] Persons;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public TAccessLevel[] AccessLevels;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public int Offset;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=5)]
        public int Count;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=6)]
        public string Token;
        
        public GetKeysRequest() {
        }
        
        public GetKeysRequest(
                    int CodeType, 
                    int PersonId, 
                    TPersonData[] Persons, 
                    TAccessLevel[] AccessLevels, 
                    int Offset, 
                    int Count, 
                    string Token) {
            this.CodeType = CodeType;
            this.PersonId = PersonId;
            this.Persons = Persons;
            this.AccessLevels = AccessLevels;
            this.Offset = Offset;
            this.Count = Count;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetKeysResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetKeysResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultKeyDataList @return;
        
        public GetKeysResponse() {
        }
        
        public GetKeysResponse(TOperationResultKeyDataList @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="AddKey", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddKeyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TKeyData KeyData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public AddKeyRequest() {
        }
        
        public AddKeyRequest(TKeyData KeyData, string Token) {
            this.KeyData = KeyData;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="AddKeyResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddKeyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultKeyData @return;
        
        public AddKeyResponse() {
        }
        
        public AddKeyResponse(TOperationResultKeyData @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="DeleteKey", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteKeyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TKeyData KeyData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public DeleteKeyRequest() {
        }
        
        public DeleteKeyRequest(TKeyData KeyData, string Token) {
            this.KeyData = KeyData;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="DeleteKeyResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteKeyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultKeyData @return;
        
        public DeleteKeyResponse() {
        }
        
        public DeleteKeyResponse(TOperationResultKeyData @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="UpdateKeyData", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateKeyDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TKeyData KeyData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public UpdateKeyDataRequest() {
        }
        
        public UpdateKeyDataRequest(TKeyData KeyData, string Token) {
            this.KeyData = KeyData;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="UpdateKeyDataResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateKeyDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultKeyData @return;
        
        public UpdateKeyDataResponse() {
        }
        
        public UpdateKeyDataResponse(TOperationResultKeyData @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetComPorts", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetComPortsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string Token;
        
        public GetComPortsRequest() {
        }
        
        public GetComPortsRequest(string Token) {
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetComPortsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetComPortsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultComPorts @return;
        
        public GetComPortsResponse() {
        }
        
        public GetComPortsResponse(TOperationResultComPorts @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetComputers", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetComputersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string Token;
        
        public GetComputersRequest() {
        }
        
        public GetComputersRequest(string Token) {
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetComputersResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetComputersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultComputers @return;
        
        public GetComputersResponse() {
        }
        
        public GetComputersResponse(TOperationResultComputers @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetAbdParameters", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAbdParametersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int ComputerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public GetAbdParametersRequest() {
        }
        
        public GetAbdParametersRequest(int ComputerId, string Token) {
            this.ComputerId = ComputerId;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetAbdParametersResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAbdParametersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultAbdParameters @return;
        
        public GetAbdParametersResponse() {
        }
        
        public GetAbdParametersResponse(TOperationResultAbdParameters @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="UpdateAbdParameter", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateAbdParameterRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int ComputerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public TAbdParameter Parameter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string Token;
        
        public UpdateAbdParameterRequest() {
        }
        
        public UpdateAbdParameterRequest(int ComputerId, TAbdParameter Parameter, string Token) {
            this.ComputerId = ComputerId;
            this.Parameter = Parameter;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="UpdateAbdParameterResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateAbdParameterResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultAbdParameter @return;
        
        public UpdateAbdParameterResponse() {
        }
        
        public UpdateAbdParameterResponse(TOperationResultAbdParameter @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetDevices", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDevicesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string Token;
        
        public GetDevicesRequest() {
        }
        
        public GetDevicesRequest(string Token) {
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetDevicesResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDevicesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultDevices @return;
        
        public GetDevicesResponse() {
        }
        
        public GetDevicesResponse(TOperationResultDevices @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDeviceByIdRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int Id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public GetDeviceByIdRequest() {
        }
        
        public GetDeviceByIdRequest(int Id, string Token) {
            this.Id = Id;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDeviceByIdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultDevice @return;
        
        public GetDeviceByIdResponse() {
        }
        
        public GetDeviceByIdResponse(TOperationResultDevice @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetDevicesItems", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDevicesItemsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string[] ItemTypes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public GetDevicesItemsRequest() {
        }
        
        public GetDevicesItemsRequest(string[] ItemTypes, string Token) {
            this.ItemTypes = ItemTypes;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetDevicesItemsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDevicesItemsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultDeviceItems @return;
        
        public GetDevicesItemsResponse() {
        }
        
        public GetDevicesItemsResponse(TOperationResultDeviceItems @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceItems", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDeviceItemsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int DeviceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public GetDeviceItemsRequest() {
        }
        
        public GetDeviceItemsRequest(int DeviceId, string Token) {
            this.DeviceId = DeviceId;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceItemsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDeviceItemsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultDeviceItems @return;
        
        public GetDeviceItemsResponse() {
        }
        
        public GetDeviceItemsResponse(TOperationResultDeviceItems @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceItemById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDeviceItemByIdRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int Id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public GetDeviceItemByIdRequest() {
        }
        
        public GetDeviceItemByIdRequest(int Id, string Token) {
            this.Id = Id;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceItemByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDeviceItemByIdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultDeviceItem @return;
        
        public GetDeviceItemByIdResponse() {
        }
        
        public GetDeviceItemByIdResponse(TOperationResultDeviceItem @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetSections", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public bool IsIncludeItems;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public int Offset;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public int Count;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string Token;
        
        public GetSectionsRequest() {
        }
        
        public GetSectionsRequest(bool IsIncludeItems, int Offset, int Count, string Token) {
            this.IsIncludeItems = IsIncludeItems;
            this.Offset = Offset;
            this.Count = Count;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetSectionsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultSections @return;
        
        public GetSectionsResponse() {
        }
        
        public GetSectionsResponse(TOperationResultSections @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetSectionsCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsCountRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string Token;
        
        public GetSectionsCountRequest() {
        }
        
        public GetSectionsCountRequest(string Token) {
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetSectionsCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsCountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultInt @return;
        
        public GetSectionsCountResponse() {
        }
        
        public GetSectionsCountResponse(TOperationResultInt @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetSectionById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionByIdRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int Id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public bool IsIncludeItems;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string Token;
        
        public GetSectionByIdRequest() {
        }
        
        public GetSectionByIdRequest(int Id, bool IsIncludeItems, string Token) {
            this.Id = Id;
            this.IsIncludeItems = IsIncludeItems;
            this.Token = Token;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0"), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.ServiceModel.MessageContractAttribute(WrapperName="GetSectionByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionByIdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public TOperationResultSection @return;
        
        public GetSectionByIdResponse() {
        }
        
        public GetSectionByIdResponse(TOperationResultSection @return) {
            this.@return = @return;
        }
    }
}
