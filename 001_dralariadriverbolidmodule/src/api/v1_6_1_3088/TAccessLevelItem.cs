namespace dralaria.driver.bolid.module.api.v1_6_1_3088;

using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[DebuggerStepThroughAttribute()]
[SoapType(Namespace = "urn:OrionProIntf")]
public partial class TAccessLevelItem
{
    private int idField;

    private string itemTypeField;

    private int itemIdField;

    private int timeWindowIdField;

    private int rightsField;

    private int antipassbackField;

    private int lockTimeField;

    private bool isZonalAntipassbackField;

    private int doubleConfirmationIdField;

    private int tripleConfirmationIdField;

    private bool isConfirmingField;

    private bool isConfirmationButtonField;

    private bool isAddCodeField;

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
    public string ItemType
    {
        get
        {
            return this.itemTypeField;
        }
        set
        {
            this.itemTypeField = value;
        }
    }

    /// <remarks/>
    public int ItemId
    {
        get
        {
            return this.itemIdField;
        }
        set
        {
            this.itemIdField = value;
        }
    }

    /// <remarks/>
    public int TimeWindowId
    {
        get
        {
            return this.timeWindowIdField;
        }
        set
        {
            this.timeWindowIdField = value;
        }
    }

    /// <remarks/>
    public int Rights
    {
        get
        {
            return this.rightsField;
        }
        set
        {
            this.rightsField = value;
        }
    }

    /// <remarks/>
    public int Antipassback
    {
        get
        {
            return this.antipassbackField;
        }
        set
        {
            this.antipassbackField = value;
        }
    }

    /// <remarks/>
    public int LockTime
    {
        get
        {
            return this.lockTimeField;
        }
        set
        {
            this.lockTimeField = value;
        }
    }

    /// <remarks/>
    public bool IsZonalAntipassback
    {
        get
        {
            return this.isZonalAntipassbackField;
        }
        set
        {
            this.isZonalAntipassbackField = value;
        }
    }

    /// <remarks/>
    public int DoubleConfirmationId
    {
        get
        {
            return this.doubleConfirmationIdField;
        }
        set
        {
            this.doubleConfirmationIdField = value;
        }
    }

    /// <remarks/>
    public int TripleConfirmationId
    {
        get
        {
            return this.tripleConfirmationIdField;
        }
        set
        {
            this.tripleConfirmationIdField = value;
        }
    }

    /// <remarks/>
    public bool IsConfirming
    {
        get
        {
            return this.isConfirmingField;
        }
        set
        {
            this.isConfirmingField = value;
        }
    }

    /// <remarks/>
    public bool IsConfirmationButton
    {
        get
        {
            return this.isConfirmationButtonField;
        }
        set
        {
            this.isConfirmationButtonField = value;
        }
    }

    /// <remarks/>
    public bool IsAddCode
    {
        get
        {
            return this.isAddCodeField;
        }
        set
        {
            this.isAddCodeField = value;
        }
    }
}
