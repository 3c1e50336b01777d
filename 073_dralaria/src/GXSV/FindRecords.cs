namespace GXSV;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="FindRecords", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class FindRecordsRequest
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public GXWCF2.Logon L;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public long nTableID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public long nParent;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public long nPage;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
	public long nSortField;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
	public bool bSortDirection;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
	public string strFieldName;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
	public bool bContain;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
	public string strSearchString;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
	public long nMinValue;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
	public long nMaxValue;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
	public System.DateTime startDate;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
	public System.DateTime endDate;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
	public long[] list;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
	public bool bNoMoreRows;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
	public GXWCF2.DeviceNames RData;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
	public long nErrorCode;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=17)]
	public string strErrorXML;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=18)]
	public long nFieldID;
	
	public FindRecordsRequest()
	{
	}
	
	public FindRecordsRequest(GXWCF2.Logon L, long nTableID, long nParent, long nPage, long nSortField, bool bSortDirection, string strFieldName, bool bContain, string strSearchString, long nMinValue, long nMaxValue, System.DateTime startDate, System.DateTime endDate, long[] list, bool bNoMoreRows, GXWCF2.DeviceNames RData, long nErrorCode, string strErrorXML, long nFieldID)
	{
		this.L = L;
		this.nTableID = nTableID;
		this.nParent = nParent;
		this.nPage = nPage;
		this.nSortField = nSortField;
		this.bSortDirection = bSortDirection;
		this.strFieldName = strFieldName;
		this.bContain = bContain;
		this.strSearchString = strSearchString;
		this.nMinValue = nMinValue;
		this.nMaxValue = nMaxValue;
		this.startDate = startDate;
		this.endDate = endDate;
		this.list = list;
		this.bNoMoreRows = bNoMoreRows;
		this.RData = RData;
		this.nErrorCode = nErrorCode;
		this.strErrorXML = strErrorXML;
		this.nFieldID = nFieldID;
	}
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="FindRecordsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class FindRecordsResponse
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public bool FindRecordsResult;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public bool bNoMoreRows;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public GXWCF2.DeviceNames RData;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public long nErrorCode;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
	public string strErrorXML;
	
	public FindRecordsResponse()
	{
	}
	
	public FindRecordsResponse(bool FindRecordsResult, bool bNoMoreRows, GXWCF2.DeviceNames RData, long nErrorCode, string strErrorXML)
	{
		this.FindRecordsResult = FindRecordsResult;
		this.bNoMoreRows = bNoMoreRows;
		this.RData = RData;
		this.nErrorCode = nErrorCode;
		this.strErrorXML = strErrorXML;
	}
}
