namespace GXSV;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="PrepareEventReport", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class PrepareEventReportRequest
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public GXWCF2.Logon L;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public long nSiteID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public long nID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public string strStartDate;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
	public string strEndDate;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
	public System.Nullable<long> nControllerID;
	
	public PrepareEventReportRequest()
	{
	}
	
	public PrepareEventReportRequest(GXWCF2.Logon L, long nSiteID, long nID, string strStartDate, string strEndDate, System.Nullable<long> nControllerID)
	{
		this.L = L;
		this.nSiteID = nSiteID;
		this.nID = nID;
		this.strStartDate = strStartDate;
		this.strEndDate = strEndDate;
		this.nControllerID = nControllerID;
	}
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="PrepareEventReportResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class PrepareEventReportResponse
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public bool PrepareEventReportResult;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public string strReportHandle;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public long nErrorCode;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public string strErrorXML;
	
	public PrepareEventReportResponse()
	{
	}
	
	public PrepareEventReportResponse(bool PrepareEventReportResult, string strReportHandle, long nErrorCode, string strErrorXML)
	{
		this.PrepareEventReportResult = PrepareEventReportResult;
		this.strReportHandle = strReportHandle;
		this.nErrorCode = nErrorCode;
		this.strErrorXML = strErrorXML;
	}
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="ExecuteEventReport", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class ExecuteEventReportRequest
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public GXWCF2.Logon L;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public string strReportHandle;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public System.Nullable<long> nStartID;
	
	public ExecuteEventReportRequest()
	{
	}
	
	public ExecuteEventReportRequest(GXWCF2.Logon L, string strReportHandle, System.Nullable<long> nStartID)
	{
		this.L = L;
		this.strReportHandle = strReportHandle;
		this.nStartID = nStartID;
	}
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="ExecuteEventReportResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class ExecuteEventReportResponse
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public bool ExecuteEventReportResult;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public string strResultHandle;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public long nErrorCode;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public string strErrorXML;
	
	public ExecuteEventReportResponse()
	{
	}
	
	public ExecuteEventReportResponse(bool ExecuteEventReportResult, string strResultHandle, long nErrorCode, string strErrorXML)
	{
		this.ExecuteEventReportResult = ExecuteEventReportResult;
		this.strResultHandle = strResultHandle;
		this.nErrorCode = nErrorCode;
		this.strErrorXML = strErrorXML;
	}
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetEventReportData", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetEventReportDataRequest
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public GXWCF2.Logon L;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public string strResultHandle;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public System.Nullable<long> nNumberOfResults;
	
	public GetEventReportDataRequest()
	{
	}
	
	public GetEventReportDataRequest(GXWCF2.Logon L, string strResultHandle, System.Nullable<long> nNumberOfResults)
	{
		this.L = L;
		this.strResultHandle = strResultHandle;
		this.nNumberOfResults = nNumberOfResults;
	}
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetEventReportDataResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetEventReportDataResponse
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public bool GetEventReportDataResult;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public string DataXML;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public GXSV.EventWindowInformation WindowInfo;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public bool bEndOfData;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
	public bool bEndOfEvents;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
	public long nErrorCode;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
	public string strErrorXML;
	
	public GetEventReportDataResponse()
	{
	}
	
	public GetEventReportDataResponse(bool GetEventReportDataResult, string DataXML, GXSV.EventWindowInformation WindowInfo, bool bEndOfData, bool bEndOfEvents, long nErrorCode, string strErrorXML)
	{
		this.GetEventReportDataResult = GetEventReportDataResult;
		this.DataXML = DataXML;
		this.WindowInfo = WindowInfo;
		this.bEndOfData = bEndOfData;
		this.bEndOfEvents = bEndOfEvents;
		this.nErrorCode = nErrorCode;
		this.strErrorXML = strErrorXML;
	}
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetMostRecentEventID", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetMostRecentEventIDRequest
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public GXWCF2.Logon L;
	
	public GetMostRecentEventIDRequest()
	{
	}
	
	public GetMostRecentEventIDRequest(GXWCF2.Logon L)
	{
		this.L = L;
	}
}
