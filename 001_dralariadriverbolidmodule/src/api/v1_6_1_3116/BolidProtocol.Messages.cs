namespace dralaria.driver.bolid.module.api.v1_6_1_3116 {
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.ServiceModel;
	using System.Xml.Serialization;

	[MessageContract(WrapperName = "GetPersonByTabNumber", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class GetPersonByTabNumberRequest {

		public GetPersonByTabNumberRequest() {
		}
		
		public GetPersonByTabNumberRequest(string TabNum, bool WithoutPhoto, string Token) {
			this.TabNum = TabNum;
			this.WithoutPhoto = WithoutPhoto;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public string TabNum;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public bool WithoutPhoto;
		
		[MessageBodyMember(Namespace="", Order=2)]
		public string Token;
	}

	[MessageContract(WrapperName = "GetPersonByTabNumberResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class GetPersonByTabNumberResponse {

		public GetPersonByTabNumberResponse() {
		}
		
		public GetPersonByTabNumberResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultPersonData @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultPersonData @return;
	}

	[MessageContract(WrapperName = "AddPerson", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class AddPersonRequest {

		public AddPersonRequest() {
		}
		
		public AddPersonRequest(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, string Token) {
			this.PersonData = PersonData;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public string Token;
	}

	[MessageContract(WrapperName = "AddPersonResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class AddPersonResponse {

		public AddPersonResponse() {
		}
		
		public AddPersonResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultPersonData @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultPersonData @return;
	}

	[MessageContract(WrapperName = "UpdatePerson", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class UpdatePersonRequest {

		public UpdatePersonRequest() {
		}
		
		public UpdatePersonRequest(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, bool AllowClearPhoto, string Token) {
			this.PersonData = PersonData;
			this.AllowClearPhoto = AllowClearPhoto;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public bool AllowClearPhoto;
		
		[MessageBodyMember(Namespace="", Order=2)]
		public string Token;
	}

	[MessageContract(WrapperName = "UpdatePersonResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class UpdatePersonResponse {

		public UpdatePersonResponse() {
		}
		
		public UpdatePersonResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultPersonData @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultPersonData @return;
	}

	[MessageContract(WrapperName = "GetPersonPassList", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class GetPersonPassListRequest {

		public GetPersonPassListRequest() {
		}
		
		public GetPersonPassListRequest(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, string Token) {
			this.PersonData = PersonData;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public string Token;
	}

	[MessageContract(WrapperName = "GetPersonPassListResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class GetPersonPassListResponse {

		public GetPersonPassListResponse() {
		}
		
		public GetPersonPassListResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultStrings @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultStrings @return;
	}

	[MessageContract(WrapperName = "GetPersonByPass", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class GetPersonByPassRequest {

		public GetPersonByPassRequest() {
		}
		
		public GetPersonByPassRequest(string CardNo, bool WithoutPhoto, int CodeType, string Token) {
			this.CardNo = CardNo;
			this.WithoutPhoto = WithoutPhoto;
			this.CodeType = CodeType;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public string CardNo;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public bool WithoutPhoto;
		
		[MessageBodyMember(Namespace="", Order=2)]
		public int CodeType;
		
		[MessageBodyMember(Namespace="", Order=3)]
		public string Token;
	}

	[MessageContract(WrapperName = "GetPersonByPassResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class GetPersonByPassResponse {

		public GetPersonByPassResponse() {
		}
		
		public GetPersonByPassResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultPersonData @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultPersonData @return;
	}

	[MessageContract(WrapperName = "GetPersonPassListByPass", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class GetPersonPassListByPassRequest {

		public GetPersonPassListByPassRequest() {
		}
		
		public GetPersonPassListByPassRequest(string CardNo, int CodeType, string Token) {
			this.CardNo = CardNo;
			this.CodeType = CodeType;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public string CardNo;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public int CodeType;
		
		[MessageBodyMember(Namespace="", Order=2)]
		public string Token;
	}

	[MessageContract(WrapperName = "GetPersonPassListByPassResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class GetPersonPassListByPassResponse {

		public GetPersonPassListByPassResponse() {
		}
		
		public GetPersonPassListByPassResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultStrings @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultStrings @return;
	}

	[MessageContract(WrapperName = "PutPassWithAccLevels", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class PutPassWithAccLevelsRequest {

		public PutPassWithAccLevelsRequest() {
		}
		
		public PutPassWithAccLevelsRequest(string CardNo, dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessLevel[] AccessLevels, System.DateTime DateBegin, System.DateTime DateEnd, string Token, int CodeType) {
			this.CardNo = CardNo;
			this.PersonData = PersonData;
			this.AccessLevels = AccessLevels;
			this.DateBegin = DateBegin;
			this.DateEnd = DateEnd;
			this.Token = Token;
			this.CodeType = CodeType;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public string CardNo;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData;
		
		[MessageBodyMember(Namespace="", Order=2)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessLevel[] AccessLevels;
		
		[MessageBodyMember(Namespace="", Order=3)]
		public System.DateTime DateBegin;
		
		[MessageBodyMember(Namespace="", Order=4)]
		public System.DateTime DateEnd;
		
		[MessageBodyMember(Namespace="", Order=5)]
		public string Token;
		
		[MessageBodyMember(Namespace="", Order=6)]
		public int CodeType;
	}

	[MessageContract(WrapperName = "PutPassWithAccLevelsResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class PutPassWithAccLevelsResponse {

		public PutPassWithAccLevelsResponse() {
		}
		
		public PutPassWithAccLevelsResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultPersonData @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultPersonData @return;
	}

	[MessageContract(WrapperName = "PutPassWithEntryPoints", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class PutPassWithEntryPointsRequest {

		public PutPassWithEntryPointsRequest() {
		}
		
		public PutPassWithEntryPointsRequest(string CardNo, dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, dralaria.driver.bolid.module.api.v1_6_1_3116.TEntryPoint[] EntryPoints, dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessZone[] AccessZones, System.DateTime DateBegin, System.DateTime DateEnd, System.DateTime TimeBegin, System.DateTime TimeEnd, int AccessSaturday, int AccessSunday, int AccessHoliday, string Token) {
			this.CardNo = CardNo;
			this.PersonData = PersonData;
			this.EntryPoints = EntryPoints;
			this.AccessZones = AccessZones;
			this.DateBegin = DateBegin;
			this.DateEnd = DateEnd;
			this.TimeBegin = TimeBegin;
			this.TimeEnd = TimeEnd;
			this.AccessSaturday = AccessSaturday;
			this.AccessSunday = AccessSunday;
			this.AccessHoliday = AccessHoliday;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public string CardNo;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData;
		
		[MessageBodyMember(Namespace="", Order=2)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TEntryPoint[] EntryPoints;
		
		[MessageBodyMember(Namespace="", Order=3)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessZone[] AccessZones;
		
		[MessageBodyMember(Namespace="", Order=4)]
		public System.DateTime DateBegin;
		
		[MessageBodyMember(Namespace="", Order=5)]
		public System.DateTime DateEnd;
		
		[MessageBodyMember(Namespace="", Order=6)]
		public System.DateTime TimeBegin;
		
		[MessageBodyMember(Namespace="", Order=7)]
		public System.DateTime TimeEnd;
		
		[MessageBodyMember(Namespace="", Order=8)]
		public int AccessSaturday;
		
		[MessageBodyMember(Namespace="", Order=9)]
		public int AccessSunday;
		
		[MessageBodyMember(Namespace="", Order=10)]
		public int AccessHoliday;
		
		[MessageBodyMember(Namespace="", Order=11)]
		public string Token;
	}

	[MessageContract(WrapperName = "PutPassWithEntryPointsResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class PutPassWithEntryPointsResponse {

		public PutPassWithEntryPointsResponse() {
		}
		
		public PutPassWithEntryPointsResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultPersonData @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultPersonData @return;
	}

	[MessageContract(WrapperName = "BlockPass", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class BlockPassRequest {

		public BlockPassRequest() {
		}
		
		public BlockPassRequest(string CardNo, bool Blocked, int CodeType, string Token) {
			this.CardNo = CardNo;
			this.Blocked = Blocked;
			this.CodeType = CodeType;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public string CardNo;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public bool Blocked;
		
		[MessageBodyMember(Namespace="", Order=2)]
		public int CodeType;
		
		[MessageBodyMember(Namespace="", Order=3)]
		public string Token;
	}

	[MessageContract(WrapperName = "BlockPassResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class BlockPassResponse {

		public BlockPassResponse() {
		}
		
		public BlockPassResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultString @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultString @return;
	}

	[MessageContract(WrapperName = "BlockPerson", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class BlockPersonRequest {

		public BlockPersonRequest() {
		}
		
		public BlockPersonRequest(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, bool Blocked, string Token) {
			this.PersonData = PersonData;
			this.Blocked = Blocked;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public bool Blocked;
		
		[MessageBodyMember(Namespace="", Order=2)]
		public string Token;
	}

	[MessageContract(WrapperName = "BlockPersonResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class BlockPersonResponse {

		public BlockPersonResponse() {
		}
		
		public BlockPersonResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultStrings @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultStrings @return;
	}

	[MessageContract(WrapperName = "DeletePass", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class DeletePassRequest {

		public DeletePassRequest() {
		}
		
		public DeletePassRequest(string CardNo, int CodeType, string Token) {
			this.CardNo = CardNo;
			this.CodeType = CodeType;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public string CardNo;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public int CodeType;
		
		[MessageBodyMember(Namespace="", Order=2)]
		public string Token;
	}

	[MessageContract(WrapperName = "DeletePassResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class DeletePassResponse {

		public DeletePassResponse() {
		}
		
		public DeletePassResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultString @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultString @return;
	}

	[MessageContract(WrapperName = "DeletePerson", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class DeletePersonRequest {

		public DeletePersonRequest() {
		}
		
		public DeletePersonRequest(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, string Token) {
			this.PersonData = PersonData;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public string Token;
	}

	[MessageContract(WrapperName = "DeletePersonResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class DeletePersonResponse {

		public DeletePersonResponse() {
		}
		
		public DeletePersonResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultStrings @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultStrings @return;
	}

	[MessageContract(WrapperName = "StopPerson", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class StopPersonRequest {

		public StopPersonRequest() {
		}
		
		public StopPersonRequest(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, bool Stop, string Token) {
			this.PersonData = PersonData;
			this.Stop = Stop;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public bool Stop;
		
		[MessageBodyMember(Namespace="", Order=2)]
		public string Token;
	}

	[MessageContract(WrapperName = "StopPersonResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class StopPersonResponse {

		public StopPersonResponse() {
		}
		
		public StopPersonResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultStrings @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultStrings @return;
	}

	[MessageContract(WrapperName = "GetCompanies", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class GetCompaniesRequest {

		public GetCompaniesRequest() {
		}
		
		public GetCompaniesRequest(bool IsEmployees, bool IsVisitors, string Token) {
			this.IsEmployees = IsEmployees;
			this.IsVisitors = IsVisitors;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public bool IsEmployees;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public bool IsVisitors;
		
		[MessageBodyMember(Namespace="", Order=2)]
		public string Token;
	}

	[MessageContract(WrapperName = "GetCompaniesResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class GetCompaniesResponse {

		public GetCompaniesResponse() {
		}
		
		public GetCompaniesResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultCompanies @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultCompanies @return;
	}

	[MessageContract(WrapperName = "GetCompanyById", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class GetCompanyByIdRequest {

		public GetCompanyByIdRequest() {
		}
		
		public GetCompanyByIdRequest(int Id, string Token) {
			this.Id = Id;
			this.Token = Token;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public int Id;
		
		[MessageBodyMember(Namespace="", Order=1)]
		public string Token;
	}

	[MessageContract(WrapperName = "GetCompanyByIdResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
	[DebuggerStepThrough]
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal class GetCompanyByIdResponse {

		public GetCompanyByIdResponse() {
		}
		
		public GetCompanyByIdResponse(dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultCompany @return) {
			this.@return = @return;
		}
		
		[MessageBodyMember(Namespace="", Order=0)]
		public dralaria.driver.bolid.module.api.v1_6_1_3116.TOperationResultCompany @return;
	}
}
