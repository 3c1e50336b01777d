namespace dralaria.driver.midedex.schemas.apds;

using System.Xml.Serialization;
using IXNEZO.Control.DRALARIA.Driver.Midedex;
using Jupiter;


[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class AzoneConfigNextzonesAlarmzone : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private string zonenumberField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("zone-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string zonenumber
    {
        get
        {
            return this.zonenumberField;
        }
        set
        {
            this.zonenumberField = value;
            this.RaisePropertyChanged("zonenumber");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class AzoneConfigDetectionzones : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private AzoneConfigDetectionzonesDetectionzone[] detectionzoneField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("detection-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public AzoneConfigDetectionzonesDetectionzone[] detectionzone
    {
        get
        {
            return this.detectionzoneField;
        }
        set
        {
            this.detectionzoneField = value;
            this.RaisePropertyChanged("detectionzone");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class AzoneConfigDetectionzonesDetectionzone : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private string zonenumberField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("zone-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string zonenumber
    {
        get
        {
            return this.zonenumberField;
        }
        set
        {
            this.zonenumberField = value;
            this.RaisePropertyChanged("zonenumber");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class DzoneConfig : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private string zonenumberField;
    
    private string zonelabelField;
    
    private DzoneConfigSensordefaults sensordefaultsField;
    
    private DzoneConfigDaynight daynightField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("zone-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string zonenumber
    {
        get
        {
            return this.zonenumberField;
        }
        set
        {
            this.zonenumberField = value;
            this.RaisePropertyChanged("zonenumber");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("zone-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string zonelabel
    {
        get
        {
            return this.zonelabelField;
        }
        set
        {
            this.zonelabelField = value;
            this.RaisePropertyChanged("zonelabel");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("sensor-defaults", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public DzoneConfigSensordefaults sensordefaults
    {
        get
        {
            return this.sensordefaultsField;
        }
        set
        {
            this.sensordefaultsField = value;
            this.RaisePropertyChanged("sensordefaults");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("day-night", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public DzoneConfigDaynight daynight
    {
        get
        {
            return this.daynightField;
        }
        set
        {
            this.daynightField = value;
            this.RaisePropertyChanged("daynight");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class DzoneConfigSensordefaults : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private SmokeSensitivity daysmokeField;
    
    private HeatSensitivity dayheatField;
    
    private SensorLogic daylogicField;
    
    private byte[] datauiField;
    
    public DzoneConfigSensordefaults()
    {
        this.daysmokeField = SmokeSensitivity.medium;
        this.dayheatField = HeatSensitivity.A1R;
        this.daylogicField = SensorLogic.heatandsmoke;
    }
    
    [System.Xml.Serialization.XmlElementAttribute("day-smoke", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(SmokeSensitivity.medium)]
    public SmokeSensitivity daysmoke
    {
        get
        {
            return this.daysmokeField;
        }
        set
        {
            this.daysmokeField = value;
            this.RaisePropertyChanged("daysmoke");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("day-heat", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(HeatSensitivity.A1R)]
    public HeatSensitivity dayheat
    {
        get
        {
            return this.dayheatField;
        }
        set
        {
            this.dayheatField = value;
            this.RaisePropertyChanged("dayheat");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("day-logic", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(SensorLogic.heatandsmoke)]
    public SensorLogic daylogic
    {
        get
        {
            return this.daylogicField;
        }
        set
        {
            this.daylogicField = value;
            this.RaisePropertyChanged("daylogic");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class DzoneConfigDaynight : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private string daydelayField;
    
    private DzoneConfigDaynightNightdefaults nightdefaultsField;
    
    private byte[] datauiField;
    
    public DzoneConfigDaynight()
    {
        this.daydelayField = "0";
    }
    
    [System.Xml.Serialization.XmlElementAttribute("day-delay", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
    [System.ComponentModel.DefaultValueAttribute("0")]
    public string daydelay
    {
        get
        {
            return this.daydelayField;
        }
        set
        {
            this.daydelayField = value;
            this.RaisePropertyChanged("daydelay");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("night-defaults", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public DzoneConfigDaynightNightdefaults nightdefaults
    {
        get
        {
            return this.nightdefaultsField;
        }
        set
        {
            this.nightdefaultsField = value;
            this.RaisePropertyChanged("nightdefaults");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class DzoneConfigDaynightNightdefaults : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private SmokeSensitivity nightsmokeField;
    
    private HeatSensitivity nightheatField;
    
    private SensorLogic nightlogicField;
    
    private byte[] datauiField;
    
    public DzoneConfigDaynightNightdefaults()
    {
        this.nightsmokeField = SmokeSensitivity.high;
        this.nightheatField = HeatSensitivity.A1R;
        this.nightlogicField = SensorLogic.heatorsmoke;
    }
    
    [System.Xml.Serialization.XmlElementAttribute("night-smoke", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(SmokeSensitivity.high)]
    public SmokeSensitivity nightsmoke
    {
        get
        {
            return this.nightsmokeField;
        }
        set
        {
            this.nightsmokeField = value;
            this.RaisePropertyChanged("nightsmoke");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("night-heat", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(HeatSensitivity.A1R)]
    public HeatSensitivity nightheat
    {
        get
        {
            return this.nightheatField;
        }
        set
        {
            this.nightheatField = value;
            this.RaisePropertyChanged("nightheat");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("night-logic", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(SensorLogic.heatorsmoke)]
    public SensorLogic nightlogic
    {
        get
        {
            return this.nightlogicField;
        }
        set
        {
            this.nightlogicField = value;
            this.RaisePropertyChanged("nightlogic");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class PanelConfig : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private string panelnumberField;
    
    private PSUType psutypeField;
    
    private string panelpasswordField;
    
    private string panellabelField;
    
    private Boolean panelprinterField;
    
    private Boolean systemclusterField;
    
    private Boolean printfiresField;
    
    private Boolean printfaultsField;
    
    private string fbredelayField;
    
    private string fwredelayField;
    
    private string fbretimeoutField;
    
    private string fwretimeoutField;
    
    private PanelConfigDetectionzones detectionzonesField;
    
    private PanelConfigAlarmzones alarmzonesField;
    
    private PanelConfigProtectionzones protectionzonesField;
    
    private PanelConfigPanelmodules panelmodulesField;
    
    private PanelConfigPanelbuis panelbuisField;
    
    private LogicConfig fixedlogicField;
    
    private RulesConfig logicrulesField;
    
    private byte[] datauiField;
    
    public PanelConfig()
    {
        this.psutypeField = PSUType.Item160W;
        this.panelprinterField = Boolean.no;
        this.systemclusterField = Boolean.no;
        this.printfiresField = Boolean.yes;
        this.printfaultsField = Boolean.yes;
        this.fbredelayField = "30";
        this.fwredelayField = "30";
        this.fbretimeoutField = "10";
        this.fwretimeoutField = "10";
    }
    
    [System.Xml.Serialization.XmlElementAttribute("panel-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string panelnumber
    {
        get
        {
            return this.panelnumberField;
        }
        set
        {
            this.panelnumberField = value;
            this.RaisePropertyChanged("panelnumber");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("psu-type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public PSUType psutype
    {
        get
        {
            return this.psutypeField;
        }
        set
        {
            this.psutypeField = value;
            this.RaisePropertyChanged("psutype");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("panel-password", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string panelpassword
    {
        get
        {
            return this.panelpasswordField;
        }
        set
        {
            this.panelpasswordField = value;
            this.RaisePropertyChanged("panelpassword");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("panel-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string panellabel
    {
        get
        {
            return this.panellabelField;
        }
        set
        {
            this.panellabelField = value;
            this.RaisePropertyChanged("panellabel");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("panel-printer", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
    public Boolean panelprinter
    {
        get
        {
            return this.panelprinterField;
        }
        set
        {
            this.panelprinterField = value;
            this.RaisePropertyChanged("panelprinter");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("system-cluster", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
    public Boolean systemcluster
    {
        get
        {
            return this.systemclusterField;
        }
        set
        {
            this.systemclusterField = value;
            this.RaisePropertyChanged("systemcluster");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("print-fires", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
    public Boolean printfires
    {
        get
        {
            return this.printfiresField;
        }
        set
        {
            this.printfiresField = value;
            this.RaisePropertyChanged("printfires");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("print-faults", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
    public Boolean printfaults
    {
        get
        {
            return this.printfaultsField;
        }
        set
        {
            this.printfaultsField = value;
            this.RaisePropertyChanged("printfaults");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("fbre-delay", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
    [System.ComponentModel.DefaultValueAttribute("30")]
    public string fbredelay
    {
        get
        {
            return this.fbredelayField;
        }
        set
        {
            this.fbredelayField = value;
            this.RaisePropertyChanged("fbredelay");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("fwre-delay", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
    [System.ComponentModel.DefaultValueAttribute("30")]
    public string fwredelay
    {
        get
        {
            return this.fwredelayField;
        }
        set
        {
            this.fwredelayField = value;
            this.RaisePropertyChanged("fwredelay");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("fbre-timeout", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
    [System.ComponentModel.DefaultValueAttribute("10")]
    public string fbretimeout
    {
        get
        {
            return this.fbretimeoutField;
        }
        set
        {
            this.fbretimeoutField = value;
            this.RaisePropertyChanged("fbretimeout");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("fwre-timeout", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
    [System.ComponentModel.DefaultValueAttribute("10")]
    public string fwretimeout
    {
        get
        {
            return this.fwretimeoutField;
        }
        set
        {
            this.fwretimeoutField = value;
            this.RaisePropertyChanged("fwretimeout");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("detection-zones", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public PanelConfigDetectionzones detectionzones
    {
        get
        {
            return this.detectionzonesField;
        }
        set
        {
            this.detectionzonesField = value;
            this.RaisePropertyChanged("detectionzones");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("alarm-zones", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public PanelConfigAlarmzones alarmzones
    {
        get
        {
            return this.alarmzonesField;
        }
        set
        {
            this.alarmzonesField = value;
            this.RaisePropertyChanged("alarmzones");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("protection-zones", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public PanelConfigProtectionzones protectionzones
    {
        get
        {
            return this.protectionzonesField;
        }
        set
        {
            this.protectionzonesField = value;
            this.RaisePropertyChanged("protectionzones");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("panel-modules", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public PanelConfigPanelmodules panelmodules
    {
        get
        {
            return this.panelmodulesField;
        }
        set
        {
            this.panelmodulesField = value;
            this.RaisePropertyChanged("panelmodules");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("panel-buis", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public PanelConfigPanelbuis panelbuis
    {
        get
        {
            return this.panelbuisField;
        }
        set
        {
            this.panelbuisField = value;
            this.RaisePropertyChanged("panelbuis");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("fixed-logic", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public LogicConfig fixedlogic
    {
        get
        {
            return this.fixedlogicField;
        }
        set
        {
            this.fixedlogicField = value;
            this.RaisePropertyChanged("fixedlogic");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("logic-rules", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public RulesConfig logicrules
    {
        get
        {
            return this.logicrulesField;
        }
        set
        {
            this.logicrulesField = value;
            this.RaisePropertyChanged("logicrules");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class PanelConfigDetectionzones : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private DzoneConfig[] detectionzoneField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("detection-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public DzoneConfig[] detectionzone
    {
        get
        {
            return this.detectionzoneField;
        }
        set
        {
            this.detectionzoneField = value;
            this.RaisePropertyChanged("detectionzone");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class PanelConfigAlarmzones : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private AzoneConfig[] alarmzoneField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("alarm-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public AzoneConfig[] alarmzone
    {
        get
        {
            return this.alarmzoneField;
        }
        set
        {
            this.alarmzoneField = value;
            this.RaisePropertyChanged("alarmzone");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class PanelConfigProtectionzones : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private PzoneConfig[] protectionzoneField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("protection-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public PzoneConfig[] protectionzone
    {
        get
        {
            return this.protectionzoneField;
        }
        set
        {
            this.protectionzoneField = value;
            this.RaisePropertyChanged("protectionzone");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class PanelConfigPanelmodules : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private ModuleConfig[] panelmoduleField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("panel-module", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public ModuleConfig[] panelmodule
    {
        get
        {
            return this.panelmoduleField;
        }
        set
        {
            this.panelmoduleField = value;
            this.RaisePropertyChanged("panelmodule");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class PanelConfigPanelbuis : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private BuiConfig[] panelbuiField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("panel-bui", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public BuiConfig[] panelbui
    {
        get
        {
            return this.panelbuiField;
        }
        set
        {
            this.panelbuiField = value;
            this.RaisePropertyChanged("panelbui");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.7.3081.0")]
[System.Serializable()]
[System.Diagnostics.DebuggerStepThrough()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class SystemConfigSensordefaults : object, System.ComponentModel.INotifyPropertyChanged
{
    
    private SmokeSensitivity daysmokeField;
    
    private HeatSensitivity dayheatField;
    
    private SensorLogic daylogicField;
    
    private byte[] datauiField;
    
    public SystemConfigSensordefaults()
    {
        this.daysmokeField = SmokeSensitivity.medium;
        this.dayheatField = HeatSensitivity.A1R;
        this.daylogicField = SensorLogic.heatandsmoke;
    }
    
    [System.Xml.Serialization.XmlElementAttribute("day-smoke", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(SmokeSensitivity.medium)]
    public SmokeSensitivity daysmoke
    {
        get
        {
            return this.daysmokeField;
        }
        set
        {
            this.daysmokeField = value;
            this.RaisePropertyChanged("daysmoke");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("day-heat", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(HeatSensitivity.A1R)]
    public HeatSensitivity dayheat
    {
        get
        {
            return this.dayheatField;
        }
        set
        {
            this.dayheatField = value;
            this.RaisePropertyChanged("dayheat");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("day-logic", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(SensorLogic.heatandsmoke)]
    public SensorLogic daylogic
    {
        get
        {
            return this.daylogicField;
        }
        set
        {
            this.daylogicField = value;
            this.RaisePropertyChanged("daylogic");
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("data-ui", DataType="base64Binary")]
    public byte[] dataui
    {
        get
        {
            return this.datauiField;
        }
        set
        {
            this.datauiField = value;
            this.RaisePropertyChanged("dataui");
        }
    }
    
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName)
    {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
