namespace Jupiter
{
    using System.Xml.Serialization;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ModuleConfigBiodevices : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object[] itemsField;
        
        private byte[] datauiField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("monitored-input", typeof(ModuleConfigBiodevicesMonitoredinput), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("monitored-output", typeof(ModuleConfigBiodevicesMonitoredoutput), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("relay-output", typeof(ModuleConfigBiodevicesRelayoutput), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("user-output", typeof(ModuleConfigBiodevicesUseroutput), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
    public class ModuleConfigBiodevicesMonitoredinput : object, System.ComponentModel.INotifyPropertyChanged {

        private string devicenumberField;

        private string devicelabelField;

        private Boolean inputcreepingField;

        private object[] itemsField;

        private ItemsChoiceType6[] itemsElementNameField;

        private byte[] datauiField;

        public ModuleConfigBiodevicesMonitoredinput() {
            this.inputcreepingField = Boolean.yes;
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
        [System.Xml.Serialization.XmlElementAttribute("input-creeping", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(Boolean.yes)]
        public Boolean inputcreeping {
            get {
                return this.inputcreepingField;
            }
            set {
                this.inputcreepingField = value;
                this.RaisePropertyChanged("inputcreeping");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("common-input", typeof(InputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("detection-zone", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("ext-fault", typeof(InputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("fbre-conf", typeof(InputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("fire-input", typeof(InputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("fpe-act", typeof(InputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("fpe-fault", typeof(InputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("fwre-conf", typeof(InputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("input-message", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        [System.Xml.Serialization.XmlElementAttribute("input-pattern", typeof(InputPattern), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
        public ItemsChoiceType6[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
                this.RaisePropertyChanged("ItemsElementName");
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
    public class ModuleConfigBiodevicesMonitoredoutput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string devicenumberField;
        
        private string devicelabelField;
        
        private object[] itemsField;
        
        private ItemsChoiceType4[] itemsElementNameField;
        
        private byte[] datauiField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("alarm-zone", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("default-on", typeof(FixedYes), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("fad-feature", typeof(OutputFADFeature), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("fbre-feature", typeof(OutputFBREFeature), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("fpe-feature", typeof(OutputFPEFeature), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("fwre-feature", typeof(OutputFeature), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("output-common", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("output-fad", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("output-fbre", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("output-feature", typeof(OutputFeature), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("output-fpe", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("output-fwre", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
        public ItemsChoiceType4[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
                this.RaisePropertyChanged("ItemsElementName");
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
    public class ModuleConfigBiodevicesRelayoutput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string devicenumberField;
        
        private string devicelabelField;
        
        private object[] itemsField;
        
        private ItemsChoiceType5[] itemsElementNameField;
        
        private byte[] datauiField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("alarm-zone", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
        [System.Xml.Serialization.XmlElementAttribute("default-on", typeof(FixedYes), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("output-common", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("output-fad", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("output-fbre", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("output-fpe", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("output-fwre", typeof(OutputType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
        public ItemsChoiceType5[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
                this.RaisePropertyChanged("ItemsElementName");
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
    public class ModuleConfigBiodevicesUseroutput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string devicenumberField;
        
        private string devicelabelField;
        
        private OutputType outputuserField;
        
        private FixedYes defaultonField;
        
        private bool defaultonFieldSpecified;
        
        private string activationdelayField;
        
        private string activationdurationField;
        
        private string repeatdelayField;
        
        private OutputTrigger activationtriggerField;
        
        private byte[] datauiField;
        
        public ModuleConfigBiodevicesUseroutput() {
            this.outputuserField = OutputType.commonpurpose;
            this.activationdelayField = "0";
            this.activationdurationField = "0";
            this.repeatdelayField = "0";
            this.activationtriggerField = OutputTrigger.fireenter;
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
        [System.Xml.Serialization.XmlElementAttribute("output-user", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OutputType outputuser {
            get {
                return this.outputuserField;
            }
            set {
                this.outputuserField = value;
                this.RaisePropertyChanged("outputuser");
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
        [System.Xml.Serialization.XmlElementAttribute("activation-delay", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
        [System.ComponentModel.DefaultValueAttribute("0")]
        public string activationdelay {
            get {
                return this.activationdelayField;
            }
            set {
                this.activationdelayField = value;
                this.RaisePropertyChanged("activationdelay");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("activation-duration", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
        [System.ComponentModel.DefaultValueAttribute("0")]
        public string activationduration {
            get {
                return this.activationdurationField;
            }
            set {
                this.activationdurationField = value;
                this.RaisePropertyChanged("activationduration");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("repeat-delay", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
        [System.ComponentModel.DefaultValueAttribute("0")]
        public string repeatdelay {
            get {
                return this.repeatdelayField;
            }
            set {
                this.repeatdelayField = value;
                this.RaisePropertyChanged("repeatdelay");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("activation-trigger", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(OutputTrigger.fireenter)]
        public OutputTrigger activationtrigger {
            get {
                return this.activationtriggerField;
            }
            set {
                this.activationtriggerField = value;
                this.RaisePropertyChanged("activationtrigger");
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
}
#pragma warning restore 1591
