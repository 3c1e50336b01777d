[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(AnonymousType=true)]
public class SystemConfigDaynightNightdefaults : object, System.ComponentModel.INotifyPropertyChanged {
    
    private SmokeSensitivity nightsmokeField;
    
    private HeatSensitivity nightheatField;
    
    private SensorLogic nightlogicField;

    private byte[] datauiField;

    public SystemConfigDaynightNightdefaults() {
        this.nightsmokeField = SmokeSensitivity.high;
        this.nightheatField = HeatSensitivity.A1R;
        this.nightlogicField = SensorLogic.heatandsmoke;
    }

    [System.Xml.Serialization.XmlElementAttribute("night-smoke", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(SmokeSensitivity.high)]
    public SmokeSensitivity nightsmoke {
        get {
            return this.nightsmokeField;
        }
        set {
            this.nightsmokeField = value;
            this.RaisePropertyChanged("nightsmoke");
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("night-heat", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(HeatSensitivity.A1R)]
    public HeatSensitivity nightheat {
        get {
            return this.nightheatField;
        }
        set {
            this.nightheatField = value;
            this.RaisePropertyChanged("nightheat");
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("night-logic", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(SensorLogic.heatandsmoke)]
    public SensorLogic nightlogic {
        get {
            return this.nightlogicField;
        }
        set {
            this.nightlogicField = value;
            this.RaisePropertyChanged("nightlogic");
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
