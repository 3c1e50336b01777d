namespace GXSV;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="RunReportDefaults", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class RunReportDefaultsRequest
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public GXWCF2.Logon L;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public int nReportType;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public long nTableID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public long nID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
	public long nSiteID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
	public long nStart;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
	public long nNumberOfRows;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
	public string strStartDate;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
	public bool bUseStartDate;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
	public string strEndDate;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
	public bool bUseEndDate;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
	public string strXML;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
	public long nErrorCode;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
	public string strErrorXML;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
	public int deviceReportDetails;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
	public long ControllerID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
	public int nLanguage;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=17)]
	public long nRecordGroup;
	
	public RunReportDefaultsRequest()
	{
	}
	
	public RunReportDefaultsRequest(GXWCF2.Logon L, int nReportType, long nTableID, long nID, long nSiteID, long nStart, long nNumberOfRows, string strStartDate, bool bUseStartDate, string strEndDate, bool bUseEndDate, string strXML, long nErrorCode, string strErrorXML, int deviceReportDetails, long ControllerID, int nLanguage, long nRecordGroup)
	{
		this.L = L;
		this.nReportType = nReportType;
		this.nTableID = nTableID;
		this.nID = nID;
		this.nSiteID = nSiteID;
		this.nStart = nStart;
		this.nNumberOfRows = nNumberOfRows;
		this.strStartDate = strStartDate;
		this.bUseStartDate = bUseStartDate;
		this.strEndDate = strEndDate;
		this.bUseEndDate = bUseEndDate;
		this.strXML = strXML;
		this.nErrorCode = nErrorCode;
		this.strErrorXML = strErrorXML;
		this.deviceReportDetails = deviceReportDetails;
		this.ControllerID = ControllerID;
		this.nLanguage = nLanguage;
		this.nRecordGroup = nRecordGroup;
	}
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="RunReportDefaultsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class RunReportDefaultsResponse
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public bool RunReportDefaultsResult;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public string strXML;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public long nErrorCode;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public string strErrorXML;
	
	public RunReportDefaultsResponse()
	{
	}
	
	public RunReportDefaultsResponse(bool RunReportDefaultsResult, string strXML, long nErrorCode, string strErrorXML)
	{
		this.RunReportDefaultsResult = RunReportDefaultsResult;
		this.strXML = strXML;
		this.nErrorCode = nErrorCode;
		this.strErrorXML = strErrorXML;
	}
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="RunReport", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class RunReportRequest
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public GXWCF2.Logon L;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public int nReportType;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public long nTableID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public long nID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
	public long nSiteID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
	public long ControllerID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
	public long nStart;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
	public long nNumberOfRows;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
	public int nLanguage;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
	public long nRecordGroup;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
	public string strStartDate;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
	public bool bUseStartDate;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
	public string strEndDate;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
	public bool bUseEndDate;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
	public string strXML;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
	public long nErrorCode;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
	public string strErrorXML;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=17)]
	public int deviceReportDetails;
	
	public RunReportRequest()
	{
	}
	
	public RunReportRequest(GXWCF2.Logon L, int nReportType, long nTableID, long nID, long nSiteID, long ControllerID, long nStart, long nNumberOfRows, int nLanguage, long nRecordGroup, string strStartDate, bool bUseStartDate, string strEndDate, bool bUseEndDate, string strXML, long nErrorCode, string strErrorXML, int deviceReportDetails)
	{
		this.L = L;
		this.nReportType = nReportType;
		this.nTableID = nTableID;
		this.nID = nID;
		this.nSiteID = nSiteID;
		this.ControllerID = ControllerID;
		this.nStart = nStart;
		this.nNumberOfRows = nNumberOfRows;
		this.nLanguage = nLanguage;
		this.nRecordGroup = nRecordGroup;
		this.strStartDate = strStartDate;
		this.bUseStartDate = bUseStartDate;
		this.strEndDate = strEndDate;
		this.bUseEndDate = bUseEndDate;
		this.strXML = strXML;
		this.nErrorCode = nErrorCode;
		this.strErrorXML = strErrorXML;
		this.deviceReportDetails = deviceReportDetails;
	}
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="RunReportResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class RunReportResponse
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public bool RunReportResult;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public string strXML;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public long nErrorCode;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public string strErrorXML;
	
	public RunReportResponse()
	{
	}
	
	public RunReportResponse(bool RunReportResult, string strXML, long nErrorCode, string strErrorXML)
	{
		this.RunReportResult = RunReportResult;
		this.strXML = strXML;
		this.nErrorCode = nErrorCode;
		this.strErrorXML = strErrorXML;
	}
}
