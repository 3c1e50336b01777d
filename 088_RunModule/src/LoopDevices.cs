using System;
using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class LoopConfigLoopdevicesGasdetector : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string devicenumberField;
    
    private string devicelabelField;
    
    private string deviceidField;
    
    private Boolean deviceblinkField;
    
    private Boolean devicebranchField;
    
    private string detectionzoneField;
    
    private byte[] datauiField;
    
    public LoopConfigLoopdevicesGasdetector() {
        this.deviceblinkField = Boolean.yes;
        this.devicebranchField = Boolean.no;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string devicenumber {
        get {
            return this.devicenumberField;
        }
        set {
            this.devicenumberField = value;
            this.RaisePropertyChanged("devicenumber");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string devicelabel {
        get {
            return this.devicelabelField;
        }
        set {
            this.devicelabelField = value;
            this.RaisePropertyChanged("devicelabel");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string deviceid {
        get {
            return this.deviceidField;
        }
        set {
            this.deviceidField = value;
            this.RaisePropertyChanged("deviceid");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-blink", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
    public Boolean deviceblink {
        get {
            return this.deviceblinkField;
        }
        set {
            this.deviceblinkField = value;
            this.RaisePropertyChanged("deviceblink");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-branch", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
    public Boolean devicebranch {
        get {
            return this.devicebranchField;
        }
        set {
            this.devicebranchField = value;
            this.RaisePropertyChanged("devicebranch");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("detection-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string detectionzone {
        get {
            return this.detectionzoneField;
        }
        set {
            this.detectionzoneField = value;
            this.RaisePropertyChanged("detectionzone");
        }
    }
    
    /// <remarks/>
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

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class LoopConfigLoopdevicesHeatdetector : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string devicenumberField;
    
    private string devicelabelField;
    
    private string deviceidField;
    
    private Boolean deviceblinkField;
    
    private Boolean devicebranchField;
    
    private HeatSensitivity heatsensitivityField;
    
    private object[] itemsField;
    
    private ItemsChoiceType[] itemsElementNameField;
    
    private string detectionzoneField;
    
    private byte[] datauiField;
    
    public LoopConfigLoopdevicesHeatdetector() {
        this.deviceblinkField = Boolean.yes;
        this.devicebranchField = Boolean.no;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string devicenumber {
        get {
            return this.devicenumberField;
        }
        set {
            this.devicenumberField = value;
            this.RaisePropertyChanged("devicenumber");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string devicelabel {
        get {
            return this.devicelabelField;
        }
        set {
            this.devicelabelField = value;
            this.RaisePropertyChanged("devicelabel");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string deviceid {
        get {
            return this.deviceidField;
        }
        set {
            this.deviceidField = value;
            this.RaisePropertyChanged("deviceid");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-blink", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
    public Boolean deviceblink {
        get {
            return this.deviceblinkField;
        }
        set {
            this.deviceblinkField = value;
            this.RaisePropertyChanged("deviceblink");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-branch", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
    public Boolean devicebranch {
        get {
            return this.devicebranchField;
        }
        set {
            this.devicebranchField = value;
            this.RaisePropertyChanged("devicebranch");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("heat-sensitivity", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public HeatSensitivity heatsensitivity {
        get {
            return this.heatsensitivityField;
        }
        set {
            this.heatsensitivityField = value;
            this.RaisePropertyChanged("heatsensitivity");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("alarm-zone", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    [System.Xml.Serialization.XmlElementAttribute("attached-sounder", typeof(FixedYes), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("ri-disabled", typeof(FixedYes), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
            this.RaisePropertyChanged("Items");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
            this.RaisePropertyChanged("ItemsElementName");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("detection-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string detectionzone {
        get {
            return this.detectionzoneField;
        }
        set {
            this.detectionzoneField = value;
            this.RaisePropertyChanged("detectionzone");
        }
    }
    
    /// <remarks/>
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

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class LoopConfigLoopdevicesInputoutput : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string devicenumberField;
    
    private string devicelabelField;
    
    private string deviceidField;
    
    private Boolean deviceblinkField;
    
    private Boolean devicebranchField;
    
    private Boolean externalpoweredField;
    
    private Boolean controloutputField;
    
    private object[] itemsField;
    
    private ItemsChoiceType3[] itemsElementNameField;
    
    private FixedYes defaultonField;
    
    private bool defaultonFieldSpecified;
    
    private string initialdelayField;
    
    private string pulselengthField;
    
    private string pulsepauseField;
    
    private object[] items1Field;
    
    private Items1ChoiceType[] items1ElementNameField;
    
    private byte[] datauiField;
    
    public LoopConfigLoopdevicesInputoutput() {
        this.deviceblinkField = Boolean.yes;
        this.devicebranchField = Boolean.no;
        this.externalpoweredField = Boolean.no;
        this.controloutputField = Boolean.yes;
        this.initialdelayField = "0";
        this.pulselengthField = "0";
        this.pulsepauseField = "0";
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string devicenumber {
        get {
            return this.devicenumberField;
        }
        set {
            this.devicenumberField = value;
            this.RaisePropertyChanged("devicenumber");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string devicelabel {
        get {
            return this.devicelabelField;
        }
        set {
            this.devicelabelField = value;
            this.RaisePropertyChanged("devicelabel");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string deviceid {
        get {
            return this.deviceidField;
        }
        set {
            this.deviceidField = value;
            this.RaisePropertyChanged("deviceid");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-blink", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
    public Boolean deviceblink {
        get {
            return this.deviceblinkField;
        }
        set {
            this.deviceblinkField = value;
            this.RaisePropertyChanged("deviceblink");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-branch", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
    public Boolean devicebranch {
        get {
            return this.devicebranchField;
        }
        set {
            this.devicebranchField = value;
            this.RaisePropertyChanged("devicebranch");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("external-powered", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
    public Boolean externalpowered {
        get {
            return this.externalpoweredField;
        }
        set {
            this.externalpoweredField = value;
            this.RaisePropertyChanged("externalpowered");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("control-output", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
    public Boolean controloutput {
        get {
            return this.controloutputField;
        }
        set {
            this.controloutputField = value;
            this.RaisePropertyChanged("controloutput");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("alarm-zone", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    [System.Xml.Serialization.XmlElementAttribute("general-output", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("output-fad", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("output-fpe", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("protection-zone", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
            this.RaisePropertyChanged("Items");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType3[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
            this.RaisePropertyChanged("ItemsElementName");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("default-on", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public FixedYes defaulton {
        get {
            return this.defaultonField;
        }
        set {
            this.defaultonField = value;
            this.RaisePropertyChanged("defaulton");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool defaultonSpecified {
        get {
            return this.defaultonFieldSpecified;
        }
        set {
            this.defaultonFieldSpecified = value;
            this.RaisePropertyChanged("defaultonSpecified");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("initial-delay", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
    [System.ComponentModel.DefaultValueAttribute("0")]
    public string initialdelay {
        get {
            return this.initialdelayField;
        }
        set {
            this.initialdelayField = value;
            this.RaisePropertyChanged("initialdelay");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("pulse-length", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
    [System.ComponentModel.DefaultValueAttribute("0")]
    public string pulselength {
        get {
            return this.pulselengthField;
        }
        set {
            this.pulselengthField = value;
            this.RaisePropertyChanged("pulselength");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("pulse-pause", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
    [System.ComponentModel.DefaultValueAttribute("0")]
    public string pulsepause {
        get {
            return this.pulsepauseField;
        }
        set {
            this.pulsepauseField = value;
            this.RaisePropertyChanged("pulsepause");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("detection-zone", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    [System.Xml.Serialization.XmlElementAttribute("input-fault", typeof(InputKind), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("input-fire", typeof(InputKind), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("input-general", typeof(InputKind), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("input-message", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    [System.Xml.Serialization.XmlElementAttribute("input-pattern", typeof(InputPattern), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Items1ElementName")]
    public object[] Items1 {
        get {
            return this.items1Field;
        }
        set {
            this.items1Field = value;
            this.RaisePropertyChanged("Items1");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Items1ElementName")]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public Items1ChoiceType[] Items1ElementName {
        get {
            return this.items1ElementNameField;
        }
        set {
            this.items1ElementNameField = value;
            this.RaisePropertyChanged("Items1ElementName");
        }
    }
    
    /// <remarks/>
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

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class LoopConfigLoopdevicesManualcallpoint : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string devicenumberField;
    
    private string devicelabelField;
    
    private string deviceidField;
    
    private Boolean deviceblinkField;
    
    private Boolean devicebranchField;
    
    private Boolean priorityalarmField;
    
    private string detectionzoneField;
    
    private byte[] datauiField;
    
    public LoopConfigLoopdevicesManualcallpoint() {
        this.deviceblinkField = Boolean.yes;
        this.devicebranchField = Boolean.no;
        this.priorityalarmField = Boolean.yes;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string devicenumber {
        get {
            return this.devicenumberField;
        }
        set {
            this.devicenumberField = value;
            this.RaisePropertyChanged("devicenumber");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string devicelabel {
        get {
            return this.devicelabelField;
        }
        set {
            this.devicelabelField = value;
            this.RaisePropertyChanged("devicelabel");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string deviceid {
        get {
            return this.deviceidField;
        }
        set {
            this.deviceidField = value;
            this.RaisePropertyChanged("deviceid");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-blink", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
    public Boolean deviceblink {
        get {
            return this.deviceblinkField;
        }
        set {
            this.deviceblinkField = value;
            this.RaisePropertyChanged("deviceblink");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-branch", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
    public Boolean devicebranch {
        get {
            return this.devicebranchField;
        }
        set {
            this.devicebranchField = value;
            this.RaisePropertyChanged("devicebranch");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("priority-alarm", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
    public Boolean priorityalarm {
        get {
            return this.priorityalarmField;
        }
        set {
            this.priorityalarmField = value;
            this.RaisePropertyChanged("priorityalarm");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("detection-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string detectionzone {
        get {
            return this.detectionzoneField;
        }
        set {
            this.detectionzoneField = value;
            this.RaisePropertyChanged("detectionzone");
        }
    }
    
    /// <remarks/>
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

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class LoopConfigLoopdevicesSmokedetector : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string devicenumberField;
    
    private string devicelabelField;
    
    private string deviceidField;
    
    private Boolean deviceblinkField;
    
    private Boolean devicebranchField;
    
    private SmokeSensitivity smokesensitivityField;
    
    private object[] itemsField;
    
    private ItemsChoiceType1[] itemsElementNameField;
    
    private string detectionzoneField;
    
    private byte[] datauiField;
    
    public LoopConfigLoopdevicesSmokedetector() {
        this.deviceblinkField = Boolean.yes;
        this.devicebranchField = Boolean.no;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string devicenumber {
        get {
            return this.devicenumberField;
        }
        set {
            this.devicenumberField = value;
            this.RaisePropertyChanged("devicenumber");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string devicelabel {
        get {
            return this.devicelabelField;
        }
        set {
            this.devicelabelField = value;
            this.RaisePropertyChanged("devicelabel");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string deviceid {
        get {
            return this.deviceidField;
        }
        set {
            this.deviceidField = value;
            this.RaisePropertyChanged("deviceid");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-blink", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
    public Boolean deviceblink {
        get {
            return this.deviceblinkField;
        }
        set {
            this.deviceblinkField = value;
            this.RaisePropertyChanged("deviceblink");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-branch", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
    public Boolean devicebranch {
        get {
            return this.devicebranchField;
        }
        set {
            this.devicebranchField = value;
            this.RaisePropertyChanged("devicebranch");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("smoke-sensitivity", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public SmokeSensitivity smokesensitivity {
        get {
            return this.smokesensitivityField;
        }
        set {
            this.smokesensitivityField = value;
            this.RaisePropertyChanged("smokesensitivity");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("alarm-zone", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    [System.Xml.Serialization.XmlElementAttribute("attached-sounder", typeof(FixedYes), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("ri-disabled", typeof(FixedYes), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
            this.RaisePropertyChanged("Items");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType1[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
            this.RaisePropertyChanged("ItemsElementName");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("detection-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string detectionzone {
        get {
            return this.detectionzoneField;
        }
        set {
            this.detectionzoneField = value;
            this.RaisePropertyChanged("detectionzone");
        }
    }
    
    /// <remarks/>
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

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class LoopConfigLoopdevicesSounderdevice : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string devicenumberField;
    
    private string devicelabelField;
    
    private string deviceidField;
    
    private Boolean deviceblinkField;
    
    private Boolean devicebranchField;
    
    private string alarmzoneField;
    
    private byte[] datauiField;
    
    public LoopConfigLoopdevicesSounderdevice() {
        this.deviceblinkField = Boolean.yes;
        this.devicebranchField = Boolean.no;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string devicenumber {
        get {
            return this.devicenumberField;
        }
        set {
            this.devicenumberField = value;
            this.RaisePropertyChanged("devicenumber");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string devicelabel {
        get {
            return this.devicelabelField;
        }
        set {
            this.devicelabelField = value;
            this.RaisePropertyChanged("devicelabel");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string deviceid {
        get {
            return this.deviceidField;
        }
        set {
            this.deviceidField = value;
            this.RaisePropertyChanged("deviceid");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-blink", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
    public Boolean deviceblink {
        get {
            return this.deviceblinkField;
        }
        set {
            this.deviceblinkField = value;
            this.RaisePropertyChanged("deviceblink");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-branch", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
    public Boolean devicebranch {
        get {
            return this.devicebranchField;
        }
        set {
            this.devicebranchField = value;
            this.RaisePropertyChanged("devicebranch");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("alarm-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string alarmzone {
        get {
            return this.alarmzoneField;
        }
        set {
            this.alarmzoneField = value;
            this.RaisePropertyChanged("alarmzone");
        }
    }
    
    /// <remarks/>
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
