namespace dralaria.driver.bolid.module.api.v1_6_1_3088;

using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

/// <remarks/>
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[DebuggerStepThroughAttribute()]
[SoapType(Namespace = "urn:OrionProIntf")]
public partial class TTimeInterval
{
    private int idField;

    private int timeWindowIdField;

    private System.DateTime startTimeField;

    private System.DateTime endTimeField;

    private bool[] daysField;

    private bool isEnterActivityField;

    private bool isExitActivityField;

    private bool isAccessSaturdayField;

    private bool isAccessSundayField;

    private bool isAccessHolidayField;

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
    public System.DateTime StartTime
    {
        get
        {
            return this.startTimeField;
        }
        set
        {
            this.startTimeField = value;
        }
    }

    /// <remarks/>
    public System.DateTime EndTime
    {
        get
        {
            return this.endTimeField;
        }
        set
        {
            this.endTimeField = value;
        }
    }

    /// <remarks/>
    public bool[] Days
    {
        get
        {
            return this.daysField;
        }
        set
        {
            this.daysField = value;
        }
    }

    /// <remarks/>
    public bool IsEnterActivity
    {
        get
        {
            return this.isEnterActivityField;
        }
        set
        {
            this.isEnterActivityField = value;
        }
    }

    /// <remarks/>
    public bool IsExitActivity
    {
        get
        {
            return this.isExitActivityField;
        }
        set
        {
            this.isExitActivityField = value;
        }
    }

    /// <remarks/>
    public bool IsAccessSaturday
    {
        get
        {
            return this.isAccessSaturdayField;
        }
        set
        {
            this.isAccessSaturdayField = value;
        }
    }

    /// <remarks/>
    public bool IsAccessSunday
    {
        get
        {
            return this.isAccessSundayField;
        }
        set
        {
            this.isAccessSundayField = value;
        }
    }

    /// <remarks/>
    public bool IsAccessHoliday
    {
        get
        {
            return this.isAccessHolidayField;
        }
        set
        {
            this.isAccessHolidayField = value;
        }
    }
}
