namespace IXNEZO.Control.DRALARIA.Driver.Midedex {
    using System.Xml.Serialization;
    using dralaria.driver.midedex.schemas.apds;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("system-config", Namespace="", IsNullable=false)]
    public partial class SystemConfig : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string datecreatedField;
        
        private string systemlabelField;
        
        private string systemmessageField;
        
        private string systemidField;
        
        private string softwareversionField;
        
        private string bmsportField;
        
        private string bmsaddressField;
        
        private Boolean panelprinterField;
        
        private Boolean keepsuppressedField;
        
        private Boolean printfiresField;
        
        private Boolean printfaultsField;
        
        private Boolean blinkenabledField;
        
        private SystemConfigSounderdefaults sounderdefaultsField;
        
        private SystemConfigSensordefaults sensordefaultsField;
        
        private SystemConfigDaynight daynightField;
        
        private PanelConfig[] systempanelField;
        
        private object[] itemsField;
        
        private Boolean systemclusterField;
        
        private decimal schemaversionField;
        
        private byte[] md5hashField;
        
        private byte[] datauiField;
        
        public SystemConfig() {
            this.bmsportField = "502";
            this.keepsuppressedField = Boolean.no;
            this.printfiresField = Boolean.yes;
            this.printfaultsField = Boolean.yes;
            this.blinkenabledField = Boolean.yes;
            this.schemaversionField = ((decimal)(0.6m));
        }
        
        [System.Xml.Serialization.XmlElementAttribute("date-created", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string datecreated {
            get {
                return this.datecreatedField;
            }
            set {
                this.datecreatedField = value;
                this.RaisePropertyChanged("datecreated");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("system-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string systemlabel {
            get {
                return this.systemlabelField;
            }
            set {
                this.systemlabelField = value;
                this.RaisePropertyChanged("systemlabel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("system-message", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string systemmessage {
            get {
                return this.systemmessageField;
            }
            set {
                this.systemmessageField = value;
                this.RaisePropertyChanged("systemmessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("system-id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string systemid {
            get {
                return this.systemidField;
            }
            set {
                this.systemidField = value;
                this.RaisePropertyChanged("systemid");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("software-version", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string softwareversion {
            get {
                return this.softwareversionField;
            }
            set {
                this.softwareversionField = value;
                this.RaisePropertyChanged("softwareversion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bms-port", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        [System.ComponentModel.DefaultValueAttribute("502")]
        public string bmsport {
            get {
                return this.bmsportField;
            }
            set {
                this.bmsportField = value;
                this.RaisePropertyChanged("bmsport");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bms-address", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string bmsaddress {
            get {
                return this.bmsaddressField;
            }
            set {
                this.bmsaddressField = value;
                this.RaisePropertyChanged("bmsaddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("panel-printer", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
        public Boolean panelprinter {
            get {
                return this.panelprinterField;
            }
            set {
                this.panelprinterField = value;
                this.RaisePropertyChanged("panelprinter");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("keep-suppressed", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
        public Boolean keepsuppressed {
            get {
                return this.keepsuppressedField;
            }
            set {
                this.keepsuppressedField = value;
                this.RaisePropertyChanged("keepsuppressed");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("print-fires", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
        public Boolean printfires {
            get {
                return this.printfiresField;
            }
            set {
                this.printfiresField = value;
                this.RaisePropertyChanged("printfires");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("print-faults", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
        public Boolean printfaults {
            get {
                return this.printfaultsField;
            }
            set {
                this.printfaultsField = value;
                this.RaisePropertyChanged("printfaults");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("blink-enabled", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
        public Boolean blinkenabled {
            get {
                return this.blinkenabledField;
            }
            set {
                this.blinkenabledField = value;
                this.RaisePropertyChanged("blinkenabled");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sounder-defaults", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SystemConfigSounderdefaults sounderdefaults {
            get {
                return this.sounderdefaultsField;
            }
            set {
                this.sounderdefaultsField = value;
                this.RaisePropertyChanged("sounderdefaults");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sensor-defaults", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SystemConfigSensordefaults sensordefaults {
            get {
                return this.sensordefaultsField;
            }
            set {
                this.sensordefaultsField = value;
                this.RaisePropertyChanged("sensordefaults");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("day-night", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SystemConfigDaynight daynight {
            get {
                return this.daynightField;
            }
            set {
                this.daynightField = value;
                this.RaisePropertyChanged("daynight");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("system-panel", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PanelConfig[] systempanel {
            get {
                return this.systempanelField;
            }
            set {
                this.systempanelField = value;
                this.RaisePropertyChanged("systempanel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("panel-cluster", typeof(ClusterConfig), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
                this.RaisePropertyChanged("Items");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("system-cluster", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
        public Boolean systemcluster {
            get {
                return this.systemclusterField;
            }
            set {
                this.systemclusterField = value;
                this.RaisePropertyChanged("systemcluster");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("schema-version")]
        public decimal schemaversion {
            get {
                return this.schemaversionField;
            }
            set {
                this.schemaversionField = value;
                this.RaisePropertyChanged("schemaversion");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("md5-hash", DataType="base64Binary")]
        public byte[] md5hash {
            get {
                return this.md5hashField;
            }
            set {
                this.md5hashField = value;
                this.RaisePropertyChanged("md5hash");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class SystemConfigSounderdefaults : object, System.ComponentModel.INotifyPropertyChanged {
        
        private SounderPattern sounderalarmField;
        
        private SounderPattern sounderwarningField;
        
        private byte[] datauiField;
        
        public SystemConfigSounderdefaults() {
            this.sounderalarmField = SounderPattern.slowwhoop;
            this.sounderwarningField = SounderPattern.USAtemporal;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sounder-alarm", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(SounderPattern.slowwhoop)]
        public SounderPattern sounderalarm {
            get {
                return this.sounderalarmField;
            }
            set {
                this.sounderalarmField = value;
                this.RaisePropertyChanged("sounderalarm");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sounder-warning", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(SounderPattern.USAtemporal)]
        public SounderPattern sounderwarning {
            get {
                return this.sounderwarningField;
            }
            set {
                this.sounderwarningField = value;
                this.RaisePropertyChanged("sounderwarning");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ClusterConfig : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string clusternumberField;
        
        private ClusterConfigClusterpanels clusterpanelsField;
        
        private byte[] datauiField;
        
        [System.Xml.Serialization.XmlElementAttribute("cluster-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        public string clusternumber {
            get {
                return this.clusternumberField;
            }
            set {
                this.clusternumberField = value;
                this.RaisePropertyChanged("clusternumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cluster-panels", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ClusterConfigClusterpanels clusterpanels {
            get {
                return this.clusterpanelsField;
            }
            set {
                this.clusterpanelsField = value;
                this.RaisePropertyChanged("clusterpanels");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ClusterConfigClusterpanels : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ClusterConfigClusterpanelsClusterpanel[] clusterpanelField;
        
        private byte[] datauiField;
        
        [System.Xml.Serialization.XmlElementAttribute("cluster-panel", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ClusterConfigClusterpanelsClusterpanel[] clusterpanel {
            get {
                return this.clusterpanelField;
            }
            set {
                this.clusterpanelField = value;
                this.RaisePropertyChanged("clusterpanel");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ClusterConfigClusterpanelsClusterpanel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string panelnumberField;
        
        private byte[] datauiField;
        
        [System.Xml.Serialization.XmlElementAttribute("panel-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        public string panelnumber {
            get {
                return this.panelnumberField;
            }
            set {
                this.panelnumberField = value;
                this.RaisePropertyChanged("panelnumber");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class LogicRule : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string rulenumberField;
        
        private string rulenameField;
        
        private Boolean ruledisabledField;
        
        private bool ruledisabledFieldSpecified;
        
        private string rulemessageField;
        
        private string[] itemsField;
        
        private ItemsChoiceType8[] itemsElementNameField;
        
        private byte[] datauiField;
        
        [System.Xml.Serialization.XmlElementAttribute("rule-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        public string rulenumber {
            get {
                return this.rulenumberField;
            }
            set {
                this.rulenumberField = value;
                this.RaisePropertyChanged("rulenumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rule-name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string rulename {
            get {
                return this.rulenameField;
            }
            set {
                this.rulenameField = value;
                this.RaisePropertyChanged("rulename");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rule-disabled", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Boolean ruledisabled {
            get {
                return this.ruledisabledField;
            }
            set {
                this.ruledisabledField = value;
                this.RaisePropertyChanged("ruledisabled");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ruledisabledSpecified {
            get {
                return this.ruledisabledFieldSpecified;
            }
            set {
                this.ruledisabledFieldSpecified = value;
                this.RaisePropertyChanged("ruledisabledSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rule-message", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string rulemessage {
            get {
                return this.rulemessageField;
            }
            set {
                this.rulemessageField = value;
                this.RaisePropertyChanged("rulemessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("action-do", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        [System.Xml.Serialization.XmlElementAttribute("macro-call", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        [System.Xml.Serialization.XmlElementAttribute("occurs-if", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        [System.Xml.Serialization.XmlElementAttribute("resets-if", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        [System.Xml.Serialization.XmlElementAttribute("revert-do", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public string[] Items {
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
        public ItemsChoiceType8[] ItemsElementName {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class LogicMacro : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string macronameField;
        
        private string occursifField;
        
        private string actiondoField;
        
        private string resetsifField;
        
        private string revertdoField;
        
        private byte[] datauiField;
        
        [System.Xml.Serialization.XmlElementAttribute("macro-name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string macroname {
            get {
                return this.macronameField;
            }
            set {
                this.macronameField = value;
                this.RaisePropertyChanged("macroname");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("occurs-if", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string occursif {
            get {
                return this.occursifField;
            }
            set {
                this.occursifField = value;
                this.RaisePropertyChanged("occursif");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("action-do", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string actiondo {
            get {
                return this.actiondoField;
            }
            set {
                this.actiondoField = value;
                this.RaisePropertyChanged("actiondo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("resets-if", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string resetsif {
            get {
                return this.resetsifField;
            }
            set {
                this.resetsifField = value;
                this.RaisePropertyChanged("resetsif");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("revert-do", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string revertdo {
            get {
                return this.revertdoField;
            }
            set {
                this.revertdoField = value;
                this.RaisePropertyChanged("revertdo");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RulesConfig : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object[] itemsField;
        
        private byte[] datauiField;
        
        [System.Xml.Serialization.XmlElementAttribute("macro-def", typeof(LogicMacro), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("rule-def", typeof(LogicRule), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class LogicConfig : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object[] itemsField;
        
        private byte[] datauiField;
        
        [System.Xml.Serialization.XmlElementAttribute("cimode-a", typeof(LogicConfigCimodea), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("cimode-b", typeof(LogicConfigCimodeb), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("cimode-c", typeof(LogicConfigCimodec), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LogicConfigCimodea : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string firetimeoutField;
        
        private string detectionzoneField;
        
        private byte[] datauiField;
        
        public LogicConfigCimodea() {
            this.firetimeoutField = "300";
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fire-timeout", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        [System.ComponentModel.DefaultValueAttribute("300")]
        public string firetimeout {
            get {
                return this.firetimeoutField;
            }
            set {
                this.firetimeoutField = value;
                this.RaisePropertyChanged("firetimeout");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LogicConfigCimodeb : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string firetimeoutField;
        
        private Boolean alarmsilentField;
        
        private LogicConfigCimodebDetectionzone[] detectionzoneField;
        
        private byte[] datauiField;
        
        public LogicConfigCimodeb() {
            this.firetimeoutField = "300";
            this.alarmsilentField = Boolean.no;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fire-timeout", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        [System.ComponentModel.DefaultValueAttribute("300")]
        public string firetimeout {
            get {
                return this.firetimeoutField;
            }
            set {
                this.firetimeoutField = value;
                this.RaisePropertyChanged("firetimeout");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("alarm-silent", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(Boolean.no)]
        public Boolean alarmsilent {
            get {
                return this.alarmsilentField;
            }
            set {
                this.alarmsilentField = value;
                this.RaisePropertyChanged("alarmsilent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("detection-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LogicConfigCimodebDetectionzone[] detectionzone {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LogicConfigCimodebDetectionzone : object, System.ComponentModel.INotifyPropertyChanged {
        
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
}
