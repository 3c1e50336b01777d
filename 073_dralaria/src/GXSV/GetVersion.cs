namespace GXSV;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetVersion", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetVersionRequest
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public GXWCF2.Logon L;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public string version;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public long nErrorCode;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public string strErrorXML;
	
	public GetVersionRequest()
	{
	}
	
	public GetVersionRequest(GXWCF2.Logon L, string version, long nErrorCode, string strErrorXML)
	{
		this.L = L;
		this.version = version;
		this.nErrorCode = nErrorCode;
		this.strErrorXML = strErrorXML;
	}
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetVersionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetVersionResponse
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public bool GetVersionResult;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public string version;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public long nErrorCode;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public string strErrorXML;
	
	public GetVersionResponse()
	{
	}
	
	public GetVersionResponse(bool GetVersionResult, string version, long nErrorCode, string strErrorXML)
	{
		this.GetVersionResult = GetVersionResult;
		this.version = version;
		this.nErrorCode = nErrorCode;
		this.strErrorXML = strErrorXML;
	}
}
