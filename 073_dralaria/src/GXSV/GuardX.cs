namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "AddRecord", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class AddRecordRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public GXWCF2.Logon LD;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public long nTableID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public long nSiteID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string strXML;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public System.Nullable<bool> bEchoRecord;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
        public string strEchoedRecord;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 6)]
        public long nNewID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 7)]
        public long nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 8)]
        public string strErrorXML;

        public AddRecordRequest()
        {
        }

        public AddRecordRequest(GXWCF2.Logon LD, long nTableID, long nSiteID, string strXML, System.Nullable<bool> bEchoRecord, string strEchoedRecord, long nNewID, long nErrorCode, string strErrorXML)
        {
            this.LD = LD;
            this.nTableID = nTableID;
            this.nSiteID = nSiteID;
            this.strXML = strXML;
            this.bEchoRecord = bEchoRecord;
            this.strEchoedRecord = strEchoedRecord;
            this.nNewID = nNewID;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "AddRecordResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class AddRecordResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public bool AddRecordResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string strEchoedRecord;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public long nNewID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public long nErrorCode;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public string strErrorXML;

        public AddRecordResponse()
        {
        }

        public AddRecordResponse(bool AddRecordResult, string strEchoedRecord, long nNewID, long nErrorCode, string strErrorXML)
        {
            this.AddRecordResult = AddRecordResult;
            this.strEchoedRecord = strEchoedRecord;
            this.nNewID = nNewID;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "AddRecordSC", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class AddRecordSCRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public GXWCF2.Logon LD;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public long nTableID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public long nSiteID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public long nControllerID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public string strXML;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
        public System.Nullable<bool> bEchoRecord;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 6)]
        public string strEchoedRecord;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 7)]
        public long nNewID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 8)]
        public long nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 9)]
        public string strErrorXML;

        public AddRecordSCRequest()
        {
        }


        public AddRecordSCRequest(GXWCF2.Logon LD, long nTableID, long nSiteID, long nControllerID, string strXML, System.Nullable<bool> bEchoRecord, string strEchoedRecord, long nNewID, long nErrorCode, string strErrorXML)
        {
            this.LD = LD;
            this.nTableID = nTableID;
            this.nSiteID = nSiteID;
            this.nControllerID = nControllerID;
            this.strXML = strXML;
            this.bEchoRecord = bEchoRecord;
            this.strEchoedRecord = strEchoedRecord;
            this.nNewID = nNewID;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "AddRecordSCResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class AddRecordSCResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public bool AddRecordSCResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string strEchoedRecord;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public long nNewID;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public long nErrorCode;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public string strErrorXML;
        

        public AddRecordSCResponse()
        {
        }

        public AddRecordSCResponse(bool AddRecordSCResult, string strEchoedRecord, long nNewID, long nErrorCode, string strErrorXML)
        {
            this.AddRecordSCResult = AddRecordSCResult;
            this.strEchoedRecord = strEchoedRecord;
            this.nNewID = nNewID;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateRecord", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpdateRecordRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public GXWCF2.Logon LD;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public long nTableID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public long nParentID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public long nRecordID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public string strXML;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
        public System.Nullable<bool> bEchoRecord;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 6)]
        public string strEchoedRecord;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 7)]
        public long nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 8)]
        public string strErrorXML;

        public UpdateRecordRequest()
        {
        }

        public UpdateRecordRequest(GXWCF2.Logon LD, long nTableID, long nParentID, long nRecordID, string strXML, System.Nullable<bool> bEchoRecord, string strEchoedRecord, long nErrorCode, string strErrorXML)
        {
            this.LD = LD;
            this.nTableID = nTableID;
            this.nParentID = nParentID;
            this.nRecordID = nRecordID;
            this.strXML = strXML;
            this.bEchoRecord = bEchoRecord;
            this.strEchoedRecord = strEchoedRecord;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateRecordResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpdateRecordResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public bool UpdateRecordResult;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string strEchoedRecord;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public long nErrorCode;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string strErrorXML;


        public UpdateRecordResponse()
        {
        }

        public UpdateRecordResponse(bool UpdateRecordResult, string strEchoedRecord, long nErrorCode, string strErrorXML)
        {
            this.UpdateRecordResult = UpdateRecordResult;
            this.strEchoedRecord = strEchoedRecord;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetRecord", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetRecordRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public GXWCF2.Logon LD;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public long nTableID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public long nParentID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public long nRecordID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public string strXML;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
        public long nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 6)]
        public string strErrorXML;

        public GetRecordRequest()
        {
        }

        public GetRecordRequest(GXWCF2.Logon LD, long nTableID, long nParentID, long nRecordID, string strXML, long nErrorCode, string strErrorXML)
        {
            this.LD = LD;
            this.nTableID = nTableID;
            this.nParentID = nParentID;
            this.nRecordID = nRecordID;
            this.strXML = strXML;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetRecordResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetRecordResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public bool GetRecordResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string strXML;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public long nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string strErrorXML;

        public GetRecordResponse()
        {
        }
   
        public GetRecordResponse(bool GetRecordResult, string strXML, long nErrorCode, string strErrorXML)
        {
            this.GetRecordResult = GetRecordResult;
            this.strXML = strXML;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "DeleteRecord", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class DeleteRecordRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public GXWCF2.Logon LD;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public long nTableID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public long nParentID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public long nRecordID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public long nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
        public string strErrorXML;

        public DeleteRecordRequest()
        {
        }

        public DeleteRecordRequest(GXWCF2.Logon LD, long nTableID, long nParentID, long nRecordID, long nErrorCode, string strErrorXML)
        {
            this.LD = LD;
            this.nTableID = nTableID;
            this.nParentID = nParentID;
            this.nRecordID = nRecordID;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "DeleteRecordResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class DeleteRecordResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public bool DeleteRecordResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public long nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string strErrorXML;

        public DeleteRecordResponse()
        {
        }

        public DeleteRecordResponse(bool DeleteRecordResult, long nErrorCode, string strErrorXML)
        {
            this.DeleteRecordResult = DeleteRecordResult;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ListRecords", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ListRecordsRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public GXWCF2.Logon LD;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public long nTableID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public long nParentID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public long nStart;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public long nNumberOfRows;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
        public long nRecordGroup;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 6)]
        public long nReserved;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 7)]
        public bool bAtStart;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 8)]
        public bool bAtEnd;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 9)]
        public GXWCF2.DeviceNames RData;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 10)]
        public long nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 11)]
        public string strErrorXML;

        public ListRecordsRequest()
        {
        }

        public ListRecordsRequest(GXWCF2.Logon LD, long nTableID, long nParentID, long nStart, long nNumberOfRows, long nRecordGroup, long nReserved, bool bAtStart, bool bAtEnd, GXWCF2.DeviceNames RData, long nErrorCode, string strErrorXML)
        {
            this.LD = LD;
            this.nTableID = nTableID;
            this.nParentID = nParentID;
            this.nStart = nStart;
            this.nNumberOfRows = nNumberOfRows;
            this.nRecordGroup = nRecordGroup;
            this.nReserved = nReserved;
            this.bAtStart = bAtStart;
            this.bAtEnd = bAtEnd;
            this.RData = RData;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "ListRecordsResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ListRecordsResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public bool ListRecordsResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public bool bAtStart;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public bool bAtEnd;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public GXWCF2.DeviceNames RData;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public long nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
        public string strErrorXML;

        public ListRecordsResponse()
        {
        }

        public ListRecordsResponse(bool ListRecordsResult, bool bAtStart, bool bAtEnd, GXWCF2.DeviceNames RData, long nErrorCode, string strErrorXML)
        {
            this.ListRecordsResult = ListRecordsResult;
            this.bAtStart = bAtStart;
            this.bAtEnd = bAtEnd;
            this.RData = RData;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "EventReportByRecordGroup", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class EventReportByRecordGroupRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public GXWCF2.Logon LD;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public int nSiteID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public int nRecordGroup;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public long nStart;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public long nNumberOfRows;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
        public int nLanguage;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 6)]
        public string strStartDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 7)]
        public bool bUseStartDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 8)]
        public string strEndDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 9)]
        public bool bUseEndDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 10)]
        public GXWCF2.ReportDataCollection Names;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 11)]
        public int nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 12)]
        public string strErrorXML;

        public EventReportByRecordGroupRequest()
        {
        }

        public EventReportByRecordGroupRequest(GXWCF2.Logon LD, int nSiteID, int nRecordGroup, long nStart, long nNumberOfRows, int nLanguage, string strStartDate, bool bUseStartDate, string strEndDate, bool bUseEndDate, GXWCF2.ReportDataCollection Names, int nErrorCode, string strErrorXML)
        {
            this.LD = LD;
            this.nSiteID = nSiteID;
            this.nRecordGroup = nRecordGroup;
            this.nStart = nStart;
            this.nNumberOfRows = nNumberOfRows;
            this.nLanguage = nLanguage;
            this.strStartDate = strStartDate;
            this.bUseStartDate = bUseStartDate;
            this.strEndDate = strEndDate;
            this.bUseEndDate = bUseEndDate;
            this.Names = Names;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "EventReportByRecordGroupResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class EventReportByRecordGroupResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public bool EventReportByRecordGroupResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public GXWCF2.ReportDataCollection Names;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public int nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string strErrorXML;

        public EventReportByRecordGroupResponse()
        {
        }

        public EventReportByRecordGroupResponse(bool EventReportByRecordGroupResult, GXWCF2.ReportDataCollection Names, int nErrorCode, string strErrorXML)
        {
            this.EventReportByRecordGroupResult = EventReportByRecordGroupResult;
            this.Names = Names;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "EventReportByUser", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class EventReportByUserRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public GXWCF2.Logon LD;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public int nSiteID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public int nUserID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public long nStart;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public long nNumberOfRows;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
        public int nLanguage;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 6)]
        public string strStartDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 7)]
        public bool bUseStartDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 8)]
        public string strEndDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 9)]
        public bool bUseEndDate;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 10)]
        public GXWCF2.ReportDataCollection Data;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 11)]
        public int nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 12)]
        public string strErrorXML;

        public EventReportByUserRequest()
        {
        }

        public EventReportByUserRequest(GXWCF2.Logon LD, int nSiteID, int nUserID, long nStart, long nNumberOfRows, int nLanguage, string strStartDate, bool bUseStartDate, string strEndDate, bool bUseEndDate, GXWCF2.ReportDataCollection Data, int nErrorCode, string strErrorXML)
        {
            this.LD = LD;
            this.nSiteID = nSiteID;
            this.nUserID = nUserID;
            this.nStart = nStart;
            this.nNumberOfRows = nNumberOfRows;
            this.nLanguage = nLanguage;
            this.strStartDate = strStartDate;
            this.bUseStartDate = bUseStartDate;
            this.strEndDate = strEndDate;
            this.bUseEndDate = bUseEndDate;
            this.Data = Data;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "EventReportByUserResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class EventReportByUserResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public bool EventReportByUserResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public GXWCF2.ReportDataCollection Data;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public int nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string strErrorXML;

        public EventReportByUserResponse()
        {
        }

        public EventReportByUserResponse(bool EventReportByUserResult, GXWCF2.ReportDataCollection Data, int nErrorCode, string strErrorXML)
        {
            this.EventReportByUserResult = EventReportByUserResult;
            this.Data = Data;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }
}
