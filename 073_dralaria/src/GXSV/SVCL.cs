namespace GXSV {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetLogon", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetLogonRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXSV.LogonData LD;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GXWCF2.Logon L;
        
        public SetLogonRequest() {
        }
        
        public SetLogonRequest(GXSV.LogonData LD, GXWCF2.Logon L) {
            this.LD = LD;
            this.L = L;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetLogonResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetLogonResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXSV.LogonData LD;
        
        public SetLogonResponse() {
        }
        
        public SetLogonResponse(GXSV.LogonData LD) {
            this.LD = LD;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TestMainDatabaseConnection", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class TestMainDatabaseConnectionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string strError;
        
        public TestMainDatabaseConnectionRequest() {
        }
        
        public TestMainDatabaseConnectionRequest(string strError) {
            this.strError = strError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TestMainDatabaseConnectionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class TestMainDatabaseConnectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool TestMainDatabaseConnectionResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string strError;
        
        public TestMainDatabaseConnectionResponse() {
        }
        
        public TestMainDatabaseConnectionResponse(bool TestMainDatabaseConnectionResult, string strError) {
            this.TestMainDatabaseConnectionResult = TestMainDatabaseConnectionResult;
            this.strError = strError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TestEventDatabaseConnection", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class TestEventDatabaseConnectionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string strError;
        
        public TestEventDatabaseConnectionRequest() {
        }
        
        public TestEventDatabaseConnectionRequest(string strError) {
            this.strError = strError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TestEventDatabaseConnectionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class TestEventDatabaseConnectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool TestEventDatabaseConnectionResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string strError;
        
        public TestEventDatabaseConnectionResponse() {
        }
        
        public TestEventDatabaseConnectionResponse(bool TestEventDatabaseConnectionResult, string strError) {
            this.TestEventDatabaseConnectionResult = TestEventDatabaseConnectionResult;
            this.strError = strError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceStatus", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDeviceStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon LD;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nControllerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public long nAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public long nAddress2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public long nStatus1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public long nStatus2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public long nStatus3;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public long nErrorCode;
        
        public GetDeviceStatusRequest() {
        }
        
        public GetDeviceStatusRequest(GXWCF2.Logon LD, long nControllerID, long nType, long nAddress, long nAddress2, long nStatus1, long nStatus2, long nStatus3, long nErrorCode) {
            this.LD = LD;
            this.nControllerID = nControllerID;
            this.nType = nType;
            this.nAddress = nAddress;
            this.nAddress2 = nAddress2;
            this.nStatus1 = nStatus1;
            this.nStatus2 = nStatus2;
            this.nStatus3 = nStatus3;
            this.nErrorCode = nErrorCode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeviceStatusResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDeviceStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool GetDeviceStatusResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nStatus1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nStatus2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public long nStatus3;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public long nErrorCode;
        
        public GetDeviceStatusResponse() {
        }
        
        public GetDeviceStatusResponse(bool GetDeviceStatusResult, long nStatus1, long nStatus2, long nStatus3, long nErrorCode) {
            this.GetDeviceStatusResult = GetDeviceStatusResult;
            this.nStatus1 = nStatus1;
            this.nStatus2 = nStatus2;
            this.nStatus3 = nStatus3;
            this.nErrorCode = nErrorCode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDateTime", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetDateTimeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon LD;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nSiteID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nControllerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.DateTime dtTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public System.DateTime dtUTCTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public long pCookie;
        
        public SetDateTimeRequest() {
        }
        
        public SetDateTimeRequest(GXWCF2.Logon LD, long nSiteID, long nControllerID, System.DateTime dtTime, System.DateTime dtUTCTime, long pCookie) {
            this.LD = LD;
            this.nSiteID = nSiteID;
            this.nControllerID = nControllerID;
            this.dtTime = dtTime;
            this.dtUTCTime = dtUTCTime;
            this.pCookie = pCookie;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDateTimeResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetDateTimeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool SetDateTimeResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long pCookie;
        
        public SetDateTimeResponse() {
        }
        
        public SetDateTimeResponse(bool SetDateTimeResult, long pCookie) {
            this.SetDateTimeResult = SetDateTimeResult;
            this.pCookie = pCookie;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InitialiseKabaKey", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class InitialiseKabaKeyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon LD;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nSiteID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nUserID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string sKabaKeyBoxID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string sFromCaller;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string sKabaKeyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string sErrorCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string sDescription;
        
        public InitialiseKabaKeyRequest() {
        }
        
        public InitialiseKabaKeyRequest(GXWCF2.Logon LD, long nSiteID, long nUserID, string sKabaKeyBoxID, string sFromCaller, string sKabaKeyID, string sErrorCode, string sDescription) {
            this.LD = LD;
            this.nSiteID = nSiteID;
            this.nUserID = nUserID;
            this.sKabaKeyBoxID = sKabaKeyBoxID;
            this.sFromCaller = sFromCaller;
            this.sKabaKeyID = sKabaKeyID;
            this.sErrorCode = sErrorCode;
            this.sDescription = sDescription;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InitialiseKabaKeyResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class InitialiseKabaKeyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool InitialiseKabaKeyResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string sKabaKeyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string sErrorCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string sDescription;
        
        public InitialiseKabaKeyResponse() {
        }
        
        public InitialiseKabaKeyResponse(bool InitialiseKabaKeyResult, string sKabaKeyID, string sErrorCode, string sDescription) {
            this.InitialiseKabaKeyResult = InitialiseKabaKeyResult;
            this.sKabaKeyID = sKabaKeyID;
            this.sErrorCode = sErrorCode;
            this.sDescription = sDescription;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ControlDevice", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ControlDeviceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon LD;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nSiteID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nControllerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public long nControlType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public long nControlIndex;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public long nControlOperation;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public long nErrorCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public long[] list;
        
        public ControlDeviceRequest() {
        }
        
        public ControlDeviceRequest(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nControlType, long nControlIndex, long nControlOperation, long nErrorCode, long[] list) {
            this.LD = LD;
            this.nSiteID = nSiteID;
            this.nControllerID = nControllerID;
            this.nControlType = nControlType;
            this.nControlIndex = nControlIndex;
            this.nControlOperation = nControlOperation;
            this.nErrorCode = nErrorCode;
            this.list = list;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ControlDeviceResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ControlDeviceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool ControlDeviceResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nErrorCode;
        
        public ControlDeviceResponse() {
        }
        
        public ControlDeviceResponse(bool ControlDeviceResult, long nErrorCode) {
            this.ControlDeviceResult = ControlDeviceResult;
            this.nErrorCode = nErrorCode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ResetPassword", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ResetPasswordRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon LD;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nOperatorID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string strNew;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public bool bResult;
        
        public ResetPasswordRequest() {
        }
        
        public ResetPasswordRequest(GXWCF2.Logon LD, long nOperatorID, string strNew, bool bResult) {
            this.LD = LD;
            this.nOperatorID = nOperatorID;
            this.strNew = strNew;
            this.bResult = bResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ResetPasswordResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ResetPasswordResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool ResetPasswordResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool bResult;
        
        public ResetPasswordResponse() {
        }
        
        public ResetPasswordResponse(bool ResetPasswordResult, bool bResult) {
            this.ResetPasswordResult = ResetPasswordResult;
            this.bResult = bResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetStatusListStatus", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetStatusListStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon LD;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool bChangesOnly;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime dtCompareRefDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public long nSiteID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public long nStatusListID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public System.DateTime dtRef;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string strXML;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public long nErrorCode;
        
        public GetStatusListStatusRequest() {
        }
        
        public GetStatusListStatusRequest(GXWCF2.Logon LD, bool bChangesOnly, System.DateTime dtCompareRefDate, long nSiteID, long nStatusListID, System.DateTime dtRef, string strXML, long nErrorCode) {
            this.LD = LD;
            this.bChangesOnly = bChangesOnly;
            this.dtCompareRefDate = dtCompareRefDate;
            this.nSiteID = nSiteID;
            this.nStatusListID = nStatusListID;
            this.dtRef = dtRef;
            this.strXML = strXML;
            this.nErrorCode = nErrorCode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetStatusListStatusResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetStatusListStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool GetStatusListStatusResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime dtRef;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string strXML;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public long nErrorCode;
        
        public GetStatusListStatusResponse() {
        }
        
        public GetStatusListStatusResponse(bool GetStatusListStatusResult, System.DateTime dtRef, string strXML, long nErrorCode) {
            this.GetStatusListStatusResult = GetStatusListStatusResult;
            this.dtRef = dtRef;
            this.strXML = strXML;
            this.nErrorCode = nErrorCode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestEvents", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLatestEventsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon LD;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string strWorkStation;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nSiteID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public long nReportID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public long nMostRecentCount;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public long nLastID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public long nLastAckID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string strEventReportSettings;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string strEventReportDataCollection;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string strAckReportDataCollection;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public long nRecordSetID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public long nNewLastID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public long nNewAckLastID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public long nErrorCode;
        
        public GetLatestEventsRequest() {
        }
        
        public GetLatestEventsRequest(GXWCF2.Logon LD, string strWorkStation, long nSiteID, long nReportID, long nMostRecentCount, long nLastID, long nLastAckID, string strEventReportSettings, string strEventReportDataCollection, string strAckReportDataCollection, long nRecordSetID, long nNewLastID, long nNewAckLastID, long nErrorCode) {
            this.LD = LD;
            this.strWorkStation = strWorkStation;
            this.nSiteID = nSiteID;
            this.nReportID = nReportID;
            this.nMostRecentCount = nMostRecentCount;
            this.nLastID = nLastID;
            this.nLastAckID = nLastAckID;
            this.strEventReportSettings = strEventReportSettings;
            this.strEventReportDataCollection = strEventReportDataCollection;
            this.strAckReportDataCollection = strAckReportDataCollection;
            this.nRecordSetID = nRecordSetID;
            this.nNewLastID = nNewLastID;
            this.nNewAckLastID = nNewAckLastID;
            this.nErrorCode = nErrorCode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLatestEventsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLatestEventsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool GetLatestEventsResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string strEventReportSettings;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string strEventReportDataCollection;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string strAckReportDataCollection;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public long nRecordSetID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public long nNewLastID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public long nNewAckLastID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public long nErrorCode;
        
        public GetLatestEventsResponse() {
        }
        
        public GetLatestEventsResponse(bool GetLatestEventsResult, string strEventReportSettings, string strEventReportDataCollection, string strAckReportDataCollection, long nRecordSetID, long nNewLastID, long nNewAckLastID, long nErrorCode) {
            this.GetLatestEventsResult = GetLatestEventsResult;
            this.strEventReportSettings = strEventReportSettings;
            this.strEventReportDataCollection = strEventReportDataCollection;
            this.strAckReportDataCollection = strAckReportDataCollection;
            this.nRecordSetID = nRecordSetID;
            this.nNewLastID = nNewLastID;
            this.nNewAckLastID = nNewAckLastID;
            this.nErrorCode = nErrorCode;
        }
    }
}
