namespace dralaria.driver.bolid.module.api.v1_6_1_3088;

using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[DebuggerStepThroughAttribute()]
[SoapType(Namespace = "urn:OrionProIntf")]
public partial class TOperationResult
{
    private bool successField;

    private TServiceError serviceErrorField;

    /// <remarks/>
    public bool Success
    {
        get
        {
            return this.successField;
        }
        set
        {
            this.successField = value;
        }
    }

    /// <remarks/>
    public TServiceError ServiceError
    {
        get
        {
            return this.serviceErrorField;
        }
        set
        {
            this.serviceErrorField = value;
        }
    }
}
