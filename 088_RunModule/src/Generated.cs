[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class LogicConfigCimodec : object, System.ComponentModel.INotifyPropertyChanged {
    
    private Boolean unlimiteddelayField;
    
    private string inspectiondelayField;
    
    private LogicConfigCimodecDetectionzone[] detectionzoneField;
    
    private byte[] datauiField;
    
    public LogicConfigCimodec() {
        this.unlimiteddelayField = Boolean.no;
        this.inspectiondelayField = "300";
    }

    [System.Xml.Serialization.XmlElementAttribute("unlimited-delay", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
    public Boolean unlimiteddelay {
        get {
            return this.unlimiteddelayField;
        }
        set {
            this.unlimiteddelayField = value;
            this.RaisePropertyChanged("unlimiteddelay");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("inspection-delay", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
    [System.ComponentModel.DefaultValueAttribute("300")]
    public string inspectiondelay {
        get {
            return this.inspectiondelayField;
        }
        set {
            this.inspectiondelayField = value;
            this.RaisePropertyChanged("inspectiondelay");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("detection-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public LogicConfigCimodecDetectionzone[] detectionzone {
        get {
            return this.detectionzoneField;
        }
        set {
            this.detectionzoneField = value;
            this.RaisePropertyChanged("detectionzone");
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

[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class LogicConfigCimodecDetectionzone : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string zonenumberField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("zone-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string zonenumber {
        get {
            return this.zonenumberField;
        }
        set {
            this.zonenumberField = value;
            this.RaisePropertyChanged("zonenumber");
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

[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class BuiConfig : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string buinumberField;
    
    private string builabelField;
    
    private BuiConfigDetectionzones detectionzonesField;
    
    private BuiConfigBuiledboards builedboardsField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("bui-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
    public string buinumber {
        get {
            return this.buinumberField;
        }
        set {
            this.buinumberField = value;
            this.RaisePropertyChanged("buinumber");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("bui-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string builabel {
        get {
            return this.builabelField;
        }
        set {
            this.builabelField = value;
            this.RaisePropertyChanged("builabel");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("detection-zones", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public BuiConfigDetectionzones detectionzones {
        get {
            return this.detectionzonesField;
        }
        set {
            this.detectionzonesField = value;
            this.RaisePropertyChanged("detectionzones");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("bui-ledboards", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public BuiConfigBuiledboards builedboards {
        get {
            return this.builedboardsField;
        }
        set {
            this.builedboardsField = value;
            this.RaisePropertyChanged("builedboards");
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

[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class BuiConfigDetectionzones : object, System.ComponentModel.INotifyPropertyChanged {
    
    private object[] itemsField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("detection-zone", typeof(BuiConfigDetectionzonesDetectionzone), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("panel-dzones", typeof(FixedYes), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
            this.RaisePropertyChanged("Items");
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

[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class BuiConfigDetectionzonesDetectionzone : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string zonenumberField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("zone-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string zonenumber {
        get {
            return this.zonenumberField;
        }
        set {
            this.zonenumberField = value;
            this.RaisePropertyChanged("zonenumber");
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

[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class BuiConfigBuiledboards : object, System.ComponentModel.INotifyPropertyChanged {
    
    private BuiConfigBuiledboardsLedboards ledboardsField;
    
    private BuiConfigBuiledboardsBuileds builedsField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("led-boards", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public BuiConfigBuiledboardsLedboards ledboards {
        get {
            return this.ledboardsField;
        }
        set {
            this.ledboardsField = value;
            this.RaisePropertyChanged("ledboards");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("bui-leds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public BuiConfigBuiledboardsBuileds buileds {
        get {
            return this.builedsField;
        }
        set {
            this.builedsField = value;
            this.RaisePropertyChanged("buileds");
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

[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class BuiConfigBuiledboardsLedboards : object, System.ComponentModel.INotifyPropertyChanged {
    
    private BuiConfigBuiledboardsLedboardsLedboard[] ledboardField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("led-board", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public BuiConfigBuiledboardsLedboardsLedboard[] ledboard {
        get {
            return this.ledboardField;
        }
        set {
            this.ledboardField = value;
            this.RaisePropertyChanged("ledboard");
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

[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class BuiConfigBuiledboardsLedboardsLedboard : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string ledboardnumberField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("ledboard-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string ledboardnumber {
        get {
            return this.ledboardnumberField;
        }
        set {
            this.ledboardnumberField = value;
            this.RaisePropertyChanged("ledboardnumber");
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

[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class BuiConfigBuiledboardsBuileds : object, System.ComponentModel.INotifyPropertyChanged {
    
    private object[] itemsField;
    
    private ItemsChoiceType7[] itemsElementNameField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("bui-dzones", typeof(FixedYes), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("bui-led", typeof(BuiConfigBuiledboardsBuiledsBuiled), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("dzone-offset", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
    [System.Xml.Serialization.XmlElementAttribute("dzones-aligned", typeof(FixedYes), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
    
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType7[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
            this.RaisePropertyChanged("ItemsElementName");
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

[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class BuiConfigBuiledboardsBuiledsBuiled : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string lednumberField;
    
    private string detectionzoneField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("led-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string lednumber {
        get {
            return this.lednumberField;
        }
        set {
            this.lednumberField = value;
            this.RaisePropertyChanged("lednumber");
        }
    }
    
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

[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class LoopConfig : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string loopnumberField;
    
    private string looporderField;
    
    private string looplabelField;
    
    private LoopConfigLoopdevices loopdevicesField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("loop-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
    public string loopnumber {
        get {
            return this.loopnumberField;
        }
        set {
            this.loopnumberField = value;
            this.RaisePropertyChanged("loopnumber");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("loop-order", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
    public string looporder {
        get {
            return this.looporderField;
        }
        set {
            this.looporderField = value;
            this.RaisePropertyChanged("looporder");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("loop-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string looplabel {
        get {
            return this.looplabelField;
        }
        set {
            this.looplabelField = value;
            this.RaisePropertyChanged("looplabel");
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("loop-devices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public LoopConfigLoopdevices loopdevices {
        get {
            return this.loopdevicesField;
        }
        set {
            this.loopdevicesField = value;
            this.RaisePropertyChanged("loopdevices");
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

[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class LoopConfigLoopdevices : object, System.ComponentModel.INotifyPropertyChanged {
    
    private object[] itemsField;
    
    private byte[] datauiField;
    
    [System.Xml.Serialization.XmlElementAttribute("combined-detector", typeof(LoopConfigLoopdevicesCombineddetector), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("gas-detector", typeof(LoopConfigLoopdevicesGasdetector), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("heat-detector", typeof(LoopConfigLoopdevicesHeatdetector), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("input-output", typeof(LoopConfigLoopdevicesInputoutput), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("manual-call-point", typeof(LoopConfigLoopdevicesManualcallpoint), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("smoke-detector", typeof(LoopConfigLoopdevicesSmokedetector), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("sounder-device", typeof(LoopConfigLoopdevicesSounderdevice), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
            this.RaisePropertyChanged("Items");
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

[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class LoopConfigLoopdevicesCombineddetector : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string devicenumberField;
    
    private string devicelabelField;
    
    private string deviceidField;
    
    private Boolean deviceblinkField;
    
    private Boolean devicebranchField;
    
    private HeatSensitivity heatsensitivityField;
    
    private SmokeSensitivity smokesensitivityField;
    
    private SensorLogic sensorlogicField;
    
    private object[] itemsField;
    
    private ItemsChoiceType2[] itemsElementNameField;
    
    private string detectionzoneField;
    
    private byte[] datauiField;
    
    public LoopConfigLoopdevicesCombineddetector() {
        this.deviceblinkField = Boolean.yes;
        this.devicebranchField = Boolean.no;
    }
    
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
    
    [System.Xml.Serialization.XmlElementAttribute("sensor-logic", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public SensorLogic sensorlogic {
        get {
            return this.sensorlogicField;
        }
        set {
            this.sensorlogicField = value;
            this.RaisePropertyChanged("sensorlogic");
        }
    }
    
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
    
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType2[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
            this.RaisePropertyChanged("ItemsElementName");
        }
    }
    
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
