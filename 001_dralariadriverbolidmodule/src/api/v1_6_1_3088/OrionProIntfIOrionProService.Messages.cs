namespace dralaria.driver.bolid.module.api.v1_6_1_3088
{
    using System.ServiceModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="DeleteCompanyResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class DeleteCompanyResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultCompany @return;
        
        public DeleteCompanyResponse() {
        }
        
        public DeleteCompanyResponse(TOperationResultCompany @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="GetDepartments", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class GetDepartmentsRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public string Token;
        
        public GetDepartmentsRequest() {
        }
        
        public GetDepartmentsRequest(string Token) {
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="GetDepartmentsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class GetDepartmentsResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultDepartments @return;
        
        public GetDepartmentsResponse() {
        }
        
        public GetDepartmentsResponse(TOperationResultDepartments @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="GetDepartmentById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class GetDepartmentByIdRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public int Id;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public GetDepartmentByIdRequest() {
        }
        
        public GetDepartmentByIdRequest(int Id, string Token) {
            this.Id = Id;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="GetDepartmentByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class GetDepartmentByIdResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultDepartment @return;
        
        public GetDepartmentByIdResponse() {
        }
        
        public GetDepartmentByIdResponse(TOperationResultDepartment @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="SearchDepartment", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class SearchDepartmentRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public string Name;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public SearchDepartmentRequest() {
        }
        
        public SearchDepartmentRequest(string Name, string Token) {
            this.Name = Name;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="SearchDepartmentResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class SearchDepartmentResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultDepartments @return;
        
        public SearchDepartmentResponse() {
        }
        
        public SearchDepartmentResponse(TOperationResultDepartments @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="CreateDepartment", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class CreateDepartmentRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TDepartment Department;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public CreateDepartmentRequest() {
        }
        
        public CreateDepartmentRequest(TDepartment Department, string Token) {
            this.Department = Department;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="CreateDepartmentResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class CreateDepartmentResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultDepartment @return;
        
        public CreateDepartmentResponse() {
        }
        
        public CreateDepartmentResponse(TOperationResultDepartment @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="UpdateDepartment", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class UpdateDepartmentRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TDepartment Department;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public UpdateDepartmentRequest() {
        }
        
        public UpdateDepartmentRequest(TDepartment Department, string Token) {
            this.Department = Department;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="UpdateDepartmentResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class UpdateDepartmentResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultDepartment @return;
        
        public UpdateDepartmentResponse() {
        }
        
        public UpdateDepartmentResponse(TOperationResultDepartment @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="DeleteDepartment", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class DeleteDepartmentRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TDepartment Department;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public DeleteDepartmentRequest() {
        }
        
        public DeleteDepartmentRequest(TDepartment Department, string Token) {
            this.Department = Department;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="DeleteDepartmentResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class DeleteDepartmentResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultDepartment @return;
        
        public DeleteDepartmentResponse() {
        }
        
        public DeleteDepartmentResponse(TOperationResultDepartment @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="GetCompanyDepartments", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class GetCompanyDepartmentsRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TCompany Company;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public GetCompanyDepartmentsRequest() {
        }
        
        public GetCompanyDepartmentsRequest(TCompany Company, string Token) {
            this.Company = Company;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="GetCompanyDepartmentsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class GetCompanyDepartmentsResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultDepartments @return;
        
        public GetCompanyDepartmentsResponse() {
        }
        
        public GetCompanyDepartmentsResponse(TOperationResultDepartments @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="GetPositions", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class GetPositionsRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public string Token;
        
        public GetPositionsRequest() {
        }
        
        public GetPositionsRequest(string Token) {
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="GetPositionsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class GetPositionsResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultPositions @return;
        
        public GetPositionsResponse() {
        }
        
        public GetPositionsResponse(TOperationResultPositions @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="GetPositionById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class GetPositionByIdRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public int Id;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public GetPositionByIdRequest() {
        }
        
        public GetPositionByIdRequest(int Id, string Token) {
            this.Id = Id;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="GetPositionByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class GetPositionByIdResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultPosition @return;
        
        public GetPositionByIdResponse() {
        }
        
        public GetPositionByIdResponse(TOperationResultPosition @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="SearchPosition", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class SearchPositionRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public string Name;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public SearchPositionRequest() {
        }
        
        public SearchPositionRequest(string Name, string Token) {
            this.Name = Name;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="SearchPositionResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class SearchPositionResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultPositions @return;
        
        public SearchPositionResponse() {
        }
        
        public SearchPositionResponse(TOperationResultPositions @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="CreatePosition", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class CreatePositionRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TPosition Position;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public CreatePositionRequest() {
        }
        
        public CreatePositionRequest(TPosition Position, string Token) {
            this.Position = Position;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="CreatePositionResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class CreatePositionResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultPosition @return;
        
        public CreatePositionResponse() {
        }
        
        public CreatePositionResponse(TOperationResultPosition @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="UpdatePosition", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class UpdatePositionRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TPosition Position;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public UpdatePositionRequest() {
        }
        
        public UpdatePositionRequest(TPosition Position, string Token) {
            this.Position = Position;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="UpdatePositionResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class UpdatePositionResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultPosition @return;
        
        public UpdatePositionResponse() {
        }
        
        public UpdatePositionResponse(TOperationResultPosition @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="DeletePosition", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class DeletePositionRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TPosition Position;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public DeletePositionRequest() {
        }
        
        public DeletePositionRequest(TPosition Position, string Token) {
            this.Position = Position;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="DeletePositionResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class DeletePositionResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultPosition @return;
        
        public DeletePositionResponse() {
        }
        
        public DeletePositionResponse(TOperationResultPosition @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="SearchExitGroup", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class SearchExitGroupRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public string Name;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public SearchExitGroupRequest() {
        }
        
        public SearchExitGroupRequest(string Name, string Token) {
            this.Name = Name;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="SearchExitGroupResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class SearchExitGroupResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultExitGroups @return;
        
        public SearchExitGroupResponse() {
        }
        
        public SearchExitGroupResponse(TOperationResultExitGroups @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="CreateExitGroup", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class CreateExitGroupRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TExitGroup ExitGroup;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public CreateExitGroupRequest() {
        }
        
        public CreateExitGroupRequest(TExitGroup ExitGroup, string Token) {
            this.ExitGroup = ExitGroup;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="CreateExitGroupResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class CreateExitGroupResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultExitGroup @return;
        
        public CreateExitGroupResponse() {
        }
        
        public CreateExitGroupResponse(TOperationResultExitGroup @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="UpdateExitGroup", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class UpdateExitGroupRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TExitGroup ExitGroup;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public UpdateExitGroupRequest() {
        }
        
        public UpdateExitGroupRequest(TExitGroup ExitGroup, string Token) {
            this.ExitGroup = ExitGroup;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="UpdateExitGroupResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class UpdateExitGroupResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultExitGroup @return;
        
        public UpdateExitGroupResponse() {
        }
        
        public UpdateExitGroupResponse(TOperationResultExitGroup @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="DeleteExitGroup", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class DeleteExitGroupRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TExitGroup ExitGroup;
        
        [MessageBodyMember(Namespace="", Order=1)]
        public string Token;
        
        public DeleteExitGroupRequest() {
        }
        
        public DeleteExitGroupRequest(TExitGroup ExitGroup, string Token) {
            this.ExitGroup = ExitGroup;
            this.Token = Token;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="DeleteExitGroupResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class DeleteExitGroupResponse {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public TOperationResultExitGroup @return;
        
        public DeleteExitGroupResponse() {
        }
        
        public DeleteExitGroupResponse(TOperationResultExitGroup @return) {
            this.@return = @return;
        }
    }
    
    [DebuggerStepThrough()]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName="GetExitGroups", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    internal class GetExitGroupsRequest {
        
        [MessageBodyMember(Namespace="", Order=0)]
        public string Token;
        
        public GetExitGroupsRequest() {
        }
        
        public GetExitGroupsRequest(string Token) {
            this.Token = Token;
        }
    }
}
