namespace dralaria.driver.bolid.module.api.v1_6_1_3088;

using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[DebuggerStepThroughAttribute()]
[SoapType(Namespace = "urn:OrionProIntf")]
public partial class TKeyData
{
    private int idField;

    private int codeTypeField;

    private int additionalCodeTypeField;

    private string codeField;

    private string additionalCodeField;

    private int personIdField;

    private int accessLevelIdField;

    private System.DateTime startDateField;

    private System.DateTime endDateField;

    private bool isBlockedField;

    private bool isStoreInDeviceField;

    private bool isStoreInS2000Field;

    private bool isInStopListField;

    private string commentField;

    private string loginField;

    /// <remarks/>
    public int Id
    {
        get
        {
            return this.idField;
        }
        set
        {
            this.idField = value;
        }
    }

    /// <remarks/>
    public int CodeType
    {
        get
        {
            return this.codeTypeField;
        }
        set
        {
            this.codeTypeField = value;
        }
    }

    /// <remarks/>
    public int AdditionalCodeType
    {
        get
        {
            return this.additionalCodeTypeField;
        }
        set
        {
            this.additionalCodeTypeField = value;
        }
    }

    /// <remarks/>
    public string Code
    {
        get
        {
            return this.codeField;
        }
        set
        {
            this.codeField = value;
        }
    }

    /// <remarks/>
    public string AdditionalCode
    {
        get
        {
            return this.additionalCodeField;
        }
        set
        {
            this.additionalCodeField = value;
        }
    }

    /// <remarks/>
    public int PersonId
    {
        get
        {
            return this.personIdField;
        }
        set
        {
            this.personIdField = value;
        }
    }

    /// <remarks/>
    public int AccessLevelId
    {
        get
        {
            return this.accessLevelIdField;
        }
        set
        {
            this.accessLevelIdField = value;
        }
    }

    /// <remarks/>
    public System.DateTime StartDate
    {
        get
        {
            return this.startDateField;
        }
        set
        {
            this.startDateField = value;
        }
    }

    /// <remarks/>
    public System.DateTime EndDate
    {
        get
        {
            return this.endDateField;
        }
        set
        {
            this.endDateField = value;
        }
    }

    /// <remarks/>
    public bool IsBlocked
    {
        get
        {
            return this.isBlockedField;
        }
        set
        {
            this.isBlockedField = value;
        }
    }

    /// <remarks/>
    public bool IsStoreInDevice
    {
        get
        {
            return this.isStoreInDeviceField;
        }
        set
        {
            this.isStoreInDeviceField = value;
        }
    }

    /// <remarks/>
    public bool IsStoreInS2000
    {
        get
        {
            return this.isStoreInS2000Field;
        }
        set
        {
            this.isStoreInS2000Field = value;
        }
    }

    /// <remarks/>
    public bool IsInStopList
    {
        get
        {
            return this.isInStopListField;
        }
        set
        {
            this.isInStopListField = value;
        }
    }

    /// <remarks/>
    public string Comment
    {
        get
        {
            return this.commentField;
        }
        set
        {
            this.commentField = value;
        }
    }

    /// <remarks/>
    public string Login
    {
        get
        {
            return this.loginField;
        }
        set
        {
            this.loginField = value;
        }
    }
}
