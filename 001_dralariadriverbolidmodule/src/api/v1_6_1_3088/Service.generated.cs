/*
 * Defines the paired request and response message shapes for the SOAP operations of the
 * urn:OrionProIntf-IOrionPro contract. The operations cover access level items and access levels,
 * keys, COM ports, computers, Abd parameters, devices and device items. Each request class carries
 * its operation's arguments as ordered body members, and every request ends with a Token string.
 * Each response class carries one result object in a member whose XML name is return. Used as
 * message contracts, the arguments are written inside a wrapper element named by WrapperName, and
 * a reply is read back into the matching response class, whose public fields are then read
 * directly. The classes have no behaviour beyond assigning fields and share no state.
 */
namespace dralaria.driver.bolid.module.api.v1_6_1_3088 {
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteAccessLevelItem", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class DeleteAccessLevelItemRequest {
        
        /// <summary>
        /// Order fixes where each body element sits inside the wrapper: Item comes first and Token
        /// second. Renumbering these values changes the XML the service receives. Namespace=""
        /// keeps the element unqualified instead of placing it in the wrapper namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TAccessLevelItem Item;
        
        /// <summary>
        /// Token is the last body member here, as it is in every request class in this file. This
        /// class stores it as a plain string and never checks or changes it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        /// <summary>
        /// The empty constructor lets the serializer create the object before filling its fields.
        /// Until they are set, Item and Token are null.
        /// </summary>
        public DeleteAccessLevelItemRequest() {
        }
        
        /// <summary>
        /// Stores both arguments exactly as given. Nothing here rejects a null Item or Token, so
        /// such values reach the serializer unchanged.
        /// </summary>
        public DeleteAccessLevelItemRequest(dralaria.driver.bolid.module.api.v1_6_1_3088.TAccessLevelItem Item, string Token) {
            this.Item = Item;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteAccessLevelItemResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class DeleteAccessLevelItemResponse {
        
        /// <summary>
        /// The @ prefix lets the C# keyword return be used as a field name. The identifier itself
        /// is return, so the body element is named return. The operation's outcome is read from
        /// this single field.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResult @return;
        
        public DeleteAccessLevelItemResponse() {
        }
        
        /// <summary>
        /// Assigns the result as given, so a response can be built in code without a message. A
        /// null result is kept.
        /// </summary>
        public DeleteAccessLevelItemResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResult @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EditAccessLevel", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class EditAccessLevelRequest {
        
        /// <summary>
        /// AccessLevel is written at Order 0 and Token at Order 1, both inside the EditAccessLevel
        /// wrapper element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TAccessLevel AccessLevel;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public EditAccessLevelRequest() {
        }
        
        /// <summary>
        /// The parameter order matches the serialized order, so the constructor's parameter list
        /// mirrors the message body.
        /// </summary>
        public EditAccessLevelRequest(dralaria.driver.bolid.module.api.v1_6_1_3088.TAccessLevel AccessLevel, string Token) {
            this.AccessLevel = AccessLevel;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EditAccessLevelResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class EditAccessLevelResponse {
        
        /// <summary>
        /// EditAccessLevel replies with TOperationResultAccessLevel, while DeleteAccessLevelItem
        /// replies with plain TOperationResult. The two response classes are therefore not
        /// interchangeable.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultAccessLevel @return;
        
        public EditAccessLevelResponse() {
        }
        
        public EditAccessLevelResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultAccessLevel @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeyData", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetKeyDataRequest {
        
        /// <summary>
        /// GetKeyData sends three ordered members: CardNo at 0, CodeType at 1 and Token at 2. The
        /// wrapper lists them in that sequence.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string CardNo;
        
        /// <summary>
        /// CodeType is a plain int that is not range-checked here. A request made with the empty
        /// constructor holds 0 until the field is set.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public int CodeType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string Token;
        
        public GetKeyDataRequest() {
        }
        
        /// <summary>
        /// Arguments are stored in the same order they are serialized. For example,
        /// GetKeyDataRequest(card, 1, tok) produces CardNo=card, then CodeType=1, then Token=tok.
        /// </summary>
        public GetKeyDataRequest(string CardNo, int CodeType, string Token) {
            this.CardNo = CardNo;
            this.CodeType = CodeType;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeyDataResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetKeyDataResponse {
        
        /// <summary>
        /// TOperationResultKeyData is the result type of GetKeyData, GetKeyDataById, AddKey and
        /// UpdateKeyData. Code that handles a key result can therefore serve all four replies.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultKeyData @return;
        
        public GetKeyDataResponse() {
        }
        
        public GetKeyDataResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultKeyData @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeyDataById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetKeyDataByIdRequest {
        
        /// <summary>
        /// Id is a value type, so a request made with the empty constructor holds 0 rather than
        /// null until it is assigned.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int Id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public GetKeyDataByIdRequest() {
        }
        
        /// <summary>
        /// Id and Token are copied into the fields with no validation. A zero or negative Id is
        /// accepted here.
        /// </summary>
        public GetKeyDataByIdRequest(int Id, string Token) {
            this.Id = Id;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeyDataByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetKeyDataByIdResponse {
        
        /// <summary>
        /// A lookup by Id returns the same result type as a lookup by card number in
        /// GetKeyDataResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultKeyData @return;
        
        public GetKeyDataByIdResponse() {
        }
        
        public GetKeyDataByIdResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultKeyData @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeysCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetKeysCountRequest {
        
        /// <summary>
        /// GetKeysCount and GetKeys both start with CodeType at Order 0 and PersonId at Order 1.
        /// Only GetKeys adds Offset and Count before Token.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int CodeType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public int PersonId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string Token;
        
        public GetKeysCountRequest() {
        }
        
        /// <summary>
        /// All three values pass straight into the fields. Because CodeType and PersonId are ints,
        /// they never carry null, and an omitted value in the empty-constructor path is 0.
        /// </summary>
        public GetKeysCountRequest(int CodeType, int PersonId, string Token) {
            this.CodeType = CodeType;
            this.PersonId = PersonId;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeysCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetKeysCountResponse {
        
        /// <summary>
        /// The count comes back as a TOperationResultInt rather than a bare int, so a caller must
        /// unwrap the result object to get it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultInt @return;
        
        public GetKeysCountResponse() {
        }
        
        public GetKeysCountResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultInt @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeys", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetKeysRequest {
        
        /// <summary>
        /// The first two members use the same order as GetKeysCountRequest, so the same CodeType
        /// and PersonId can be reused when moving from counting to listing.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int CodeType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public int PersonId;
        
        /// <summary>
        /// Offset and Count are sent as given. This class does not reject negative values or a
        /// Count of zero, so any such value reaches the service unchanged.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public int Offset;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public int Count;
        
        /// <summary>
        /// Token moves to Order 4 here because four arguments come before it. Its position stays
        /// last whatever the argument count.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public string Token;
        
        public GetKeysRequest() {
        }
        
        /// <summary>
        /// For example, GetKeysRequest(c, p, 20, 10, t) serializes CodeType=c, PersonId=p,
        /// Offset=20, Count=10 and Token=t, in that order.
        /// </summary>
        public GetKeysRequest(int CodeType, int PersonId, int Offset, int Count, string Token) {
            this.CodeType = CodeType;
            this.PersonId = PersonId;
            this.Offset = Offset;
            this.Count = Count;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetKeysResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetKeysResponse {
        
        /// <summary>
        /// GetKeys replies with TOperationResultKeyDataList, a separate type from the single-key
        /// TOperationResultKeyData, even though both concern key data.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultKeyDataList @return;
        
        public GetKeysResponse() {
        }
        
        public GetKeysResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultKeyDataList @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddKey", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class AddKeyRequest {
        
        /// <summary>
        /// AddKey and UpdateKeyData send the same TKeyData shape at the same Order. They differ
        /// only in their wrapper names, AddKey and UpdateKeyData.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TKeyData KeyData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public AddKeyRequest() {
        }
        
        /// <summary>
        /// The KeyData reference is stored, not cloned. Changes made to that object after
        /// construction and before sending therefore appear in the request.
        /// </summary>
        public AddKeyRequest(dralaria.driver.bolid.module.api.v1_6_1_3088.TKeyData KeyData, string Token) {
            this.KeyData = KeyData;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddKeyResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class AddKeyResponse {
        
        /// <summary>
        /// AddKey returns the same key result type as a lookup, so code that reads a fetched key
        /// can also read a newly added one.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultKeyData @return;
        
        public AddKeyResponse() {
        }
        
        public AddKeyResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultKeyData @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateKeyData", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class UpdateKeyDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TKeyData KeyData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public UpdateKeyDataRequest() {
        }
        
        /// <summary>
        /// Like AddKeyRequest, this stores the TKeyData reference as given, with no null check.
        /// </summary>
        public UpdateKeyDataRequest(dralaria.driver.bolid.module.api.v1_6_1_3088.TKeyData KeyData, string Token) {
            this.KeyData = KeyData;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateKeyDataResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class UpdateKeyDataResponse {
        
        /// <summary>
        /// UpdateKeyData also answers with TOperationResultKeyData, matching AddKey's reply type.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultKeyData @return;
        
        public UpdateKeyDataResponse() {
        }
        
        public UpdateKeyDataResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultKeyData @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetComPorts", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetComPortsRequest {
        
        /// <summary>
        /// GetComPorts takes no argument other than Token, which sits alone at Order 0.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string Token;
        
        public GetComPortsRequest() {
        }
        
        /// <summary>
        /// With a single member, the message body holds only the Token element inside the
        /// GetComPorts wrapper.
        /// </summary>
        public GetComPortsRequest(string Token) {
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetComPortsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetComPortsResponse {
        
        /// <summary>
        /// The reply is a TOperationResultComPorts read from the return element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultComPorts @return;
        
        public GetComPortsResponse() {
        }
        
        public GetComPortsResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultComPorts @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetComputers", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetComputersRequest {
        
        /// <summary>
        /// GetComputers has the same Token-only shape as GetComPorts and GetDevices. The three
        /// requests differ only in their wrapper names.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string Token;
        
        public GetComputersRequest() {
        }
        
        public GetComputersRequest(string Token) {
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetComputersResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetComputersResponse {
        
        /// <summary>
        /// The reply type is TOperationResultComputers.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultComputers @return;
        
        public GetComputersResponse() {
        }
        
        public GetComputersResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultComputers @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAbdParameters", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetAbdParametersRequest {
        
        /// <summary>
        /// ComputerId is at Order 0. Both GetAbdParameters and UpdateAbdParameter start with this
        /// field.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int ComputerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public GetAbdParametersRequest() {
        }
        
        /// <summary>
        /// ComputerId holds 0 until set, because it is an int.
        /// </summary>
        public GetAbdParametersRequest(int ComputerId, string Token) {
            this.ComputerId = ComputerId;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAbdParametersResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetAbdParametersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultAbdParameters @return;
        
        public GetAbdParametersResponse() {
        }
        
        public GetAbdParametersResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultAbdParameters @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateAbdParameter", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class UpdateAbdParameterRequest {
        
        /// <summary>
        /// UpdateAbdParameter sends ComputerId at 0, Parameter at 1 and Token at 2. Swapping the
        /// Order values would change the element sequence on the wire.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int ComputerId;
        
        /// <summary>
        /// Parameter is a single TAbdParameter object, whereas GetAbdParameters returns a plural
        /// result type.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TAbdParameter Parameter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string Token;
        
        public UpdateAbdParameterRequest() {
        }
        
        /// <summary>
        /// Arguments are stored in their serialized order. The Parameter reference is kept as is,
        /// and a null value is not rejected.
        /// </summary>
        public UpdateAbdParameterRequest(int ComputerId, dralaria.driver.bolid.module.api.v1_6_1_3088.TAbdParameter Parameter, string Token) {
            this.ComputerId = ComputerId;
            this.Parameter = Parameter;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateAbdParameterResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class UpdateAbdParameterResponse {
        
        /// <summary>
        /// The update returns TOperationResultAbdParameter (singular), while
        /// GetAbdParametersResponse holds TOperationResultAbdParameters (plural). These are two
        /// different types.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultAbdParameter @return;
        
        public UpdateAbdParameterResponse() {
        }
        
        public UpdateAbdParameterResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultAbdParameter @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDevices", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetDevicesRequest {
        
        /// <summary>
        /// GetDevices takes only Token, the same single-member shape as GetComPorts and
        /// GetComputers.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string Token;
        
        public GetDevicesRequest() {
        }
        
        public GetDevicesRequest(string Token) {
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDevicesResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetDevicesResponse {
        
        /// <summary>
        /// The device collection arrives as a TOperationResultDevices in the return element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultDevices @return;
        
        public GetDevicesResponse() {
        }
        
        public GetDevicesResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultDevices @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetDeviceByIdRequest {
        
        /// <summary>
        /// Id is an int at Order 0, followed by Token at Order 1, the same layout as
        /// GetKeyDataByIdRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int Id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public GetDeviceByIdRequest() {
        }
        
        /// <summary>
        /// Stores Id and Token without validation. A default-constructed request keeps Id at 0.
        /// </summary>
        public GetDeviceByIdRequest(int Id, string Token) {
            this.Id = Id;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetDeviceByIdResponse {
        
        /// <summary>
        /// A single-device lookup replies with TOperationResultDevice, distinct from the plural
        /// TOperationResultDevices.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultDevice @return;
        
        public GetDeviceByIdResponse() {
        }
        
        public GetDeviceByIdResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultDevice @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDevicesItems", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetDevicesItemsRequest {
        
        /// <summary>
        /// ItemTypes is the only array member among these requests. An empty array and a null
        /// reference are both accepted by this class.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string[] ItemTypes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public GetDevicesItemsRequest() {
        }
        
        /// <summary>
        /// The ItemTypes array reference is stored, not copied. Later writes to that array before
        /// sending change what the request carries.
        /// </summary>
        public GetDevicesItemsRequest(string[] ItemTypes, string Token) {
            this.ItemTypes = ItemTypes;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDevicesItemsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetDevicesItemsResponse {
        
        /// <summary>
        /// GetDevicesItems and GetDeviceItems both reply with TOperationResultDeviceItems, so their
        /// results can be handled by the same code.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultDeviceItems @return;
        
        public GetDevicesItemsResponse() {
        }
        
        public GetDevicesItemsResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultDeviceItems @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceItems", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetDeviceItemsRequest {
        
        /// <summary>
        /// DeviceId at Order 0 selects the device whose items are requested, in contrast to the
        /// ItemTypes filter used by GetDevicesItemsRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int DeviceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public GetDeviceItemsRequest() {
        }
        
        /// <summary>
        /// Both values are assigned as given. DeviceId is 0 if the empty constructor is used and it
        /// is never set.
        /// </summary>
        public GetDeviceItemsRequest(int DeviceId, string Token) {
            this.DeviceId = DeviceId;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceItemsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetDeviceItemsResponse {
        
        /// <summary>
        /// The result type matches GetDevicesItemsResponse, so it is TOperationResultDeviceItems
        /// here as well.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultDeviceItems @return;
        
        public GetDeviceItemsResponse() {
        }
        
        public GetDeviceItemsResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultDeviceItems @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceItemById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetDeviceItemByIdRequest {
        
        /// <summary>
        /// Id is an int at Order 0. Its layout matches the other by-Id requests in this file.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int Id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Token;
        
        public GetDeviceItemByIdRequest() {
        }
        
        /// <summary>
        /// Id and Token are copied into the fields, and no range check is done on Id.
        /// </summary>
        public GetDeviceItemByIdRequest(int Id, string Token) {
            this.Id = Id;
            this.Token = Token;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceItemByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal partial class GetDeviceItemByIdResponse {
        
        /// <summary>
        /// A single item lookup returns TOperationResultDeviceItem (singular), separate from the
        /// plural item-list type.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultDeviceItem @return;
        
        public GetDeviceItemByIdResponse() {
        }
        
        /// <summary>
        /// Keeps the given result reference, including null, as the value of the return member.
        /// </summary>
        public GetDeviceItemByIdResponse(dralaria.driver.bolid.module.api.v1_6_1_3088.TOperationResultDeviceItem @return) {
            this.@return = @return;
        }
    }
}
