namespace GXSV;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetImageData", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetImageDataRequest
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public GXWCF2.Logon L;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public long nSiteID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public long nImageID;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
	public GXSV.CImageData Data;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
	public long nErrorCode;
	
	public GetImageDataRequest()
	{
	}
	
	public GetImageDataRequest(GXWCF2.Logon L, long nSiteID, long nImageID, GXSV.CImageData Data, long nErrorCode)
	{
		this.L = L;
		this.nSiteID = nSiteID;
		this.nImageID = nImageID;
		this.Data = Data;
		this.nErrorCode = nErrorCode;
	}
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetImageDataResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class GetImageDataResponse
{
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
	public bool GetImageDataResult;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
	public GXSV.CImageData Data;
	
	[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
	public long nErrorCode;
	
	public GetImageDataResponse()
	{
	}
	
	public GetImageDataResponse(bool GetImageDataResult, GXSV.CImageData Data, long nErrorCode)
	{
		this.GetImageDataResult = GetImageDataResult;
		this.Data = Data;
		this.nErrorCode = nErrorCode;
	}
}
