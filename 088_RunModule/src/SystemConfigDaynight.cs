[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public class SystemConfigDaynight : object, System.ComponentModel.INotifyPropertyChanged {
    
    private Boolean dayindicatorField;
    
    private string daydelayField;
    
    private Boolean nightdelayField;
    
    private SystemConfigDaynightNightdefaults nightdefaultsField;
    
    private string weekdaysField;
    
    private string daystartField;

    private string daylengthField;

    private byte[] datauiField;

    public SystemConfigDaynight() {
        this.dayindicatorField = Boolean.yes;
        this.daydelayField = "0";
        this.nightdelayField = Boolean.no;
        this.weekdaysField = "1234567";
        this.daystartField = "PT480M";
        this.daylengthField = "PT540M";
    }

    [System.Xml.Serialization.XmlElementAttribute("day-indicator", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
    public Boolean dayindicator {
        get {
            return this.dayindicatorField;
        }
        set {
            this.dayindicatorField = value;
            this.RaisePropertyChanged("dayindicator");
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("day-delay", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
    [System.ComponentModel.DefaultValueAttribute("0")]
    public string daydelay {
        get {
            return this.daydelayField;
        }
        set {
            this.daydelayField = value;
            this.RaisePropertyChanged("daydelay");
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("night-delay", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
    public Boolean nightdelay {
        get {
            return this.nightdelayField;
        }
        set {
            this.nightdelayField = value;
            this.RaisePropertyChanged("nightdelay");
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("night-defaults", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public SystemConfigDaynightNightdefaults nightdefaults {
        get {
            return this.nightdefaultsField;
        }
        set {
            this.nightdefaultsField = value;
            this.RaisePropertyChanged("nightdefaults");
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("week-days", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string weekdays {
        get {
            return this.weekdaysField;
        }
        set {
            this.weekdaysField = value;
            this.RaisePropertyChanged("weekdays");
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("day-start", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="duration")]
    public string daystart {
        get {
            return this.daystartField;
        }
        set {
            this.daystartField = value;
            this.RaisePropertyChanged("daystart");
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("day-length", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="duration")]
    public string daylength {
        get {
            return this.daylengthField;
        }
        set {
            this.daylengthField = value;
            this.RaisePropertyChanged("daylength");
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui {
        get {
            return this.datauiField;
        }
        set {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName) {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
