namespace Jupiter
{
    using System.Xml.Serialization;
    using dralaria.driver.midedex.schemas.apds;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AzoneConfig : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string zonenumberField;
        
        private string zonelabelField;
        
        private string outputdelayField;
        
        private SounderPattern alarmpatternField;
        
        private SounderPattern warningpatternField;
        
        private AzoneConfigNextzones nextzonesField;
        
        private AzoneConfigDetectionzones detectionzonesField;
        
        private byte[] datauiField;
        
        public AzoneConfig() {
            this.outputdelayField = "0";
            this.alarmpatternField = SounderPattern.slowwhoop;
            this.warningpatternField = SounderPattern.USAtemporal;
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("zone-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
        public string zonelabel {
            get {
                return this.zonelabelField;
            }
            set {
                this.zonelabelField = value;
                this.RaisePropertyChanged("zonelabel");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("output-delay", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="nonNegativeInteger")]
        [System.ComponentModel.DefaultValueAttribute("0")]
        public string outputdelay {
            get {
                return this.outputdelayField;
            }
            set {
                this.outputdelayField = value;
                this.RaisePropertyChanged("outputdelay");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alarm-pattern", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(SounderPattern.slowwhoop)]
        public SounderPattern alarmpattern {
            get {
                return this.alarmpatternField;
            }
            set {
                this.alarmpatternField = value;
                this.RaisePropertyChanged("alarmpattern");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("warning-pattern", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(SounderPattern.USAtemporal)]
        public SounderPattern warningpattern {
            get {
                return this.warningpatternField;
            }
            set {
                this.warningpatternField = value;
                this.RaisePropertyChanged("warningpattern");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("next-zones", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AzoneConfigNextzones nextzones {
            get {
                return this.nextzonesField;
            }
            set {
                this.nextzonesField = value;
                this.RaisePropertyChanged("nextzones");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("detection-zones", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AzoneConfigDetectionzones detectionzones {
            get {
                return this.detectionzonesField;
            }
            set {
                this.detectionzonesField = value;
                this.RaisePropertyChanged("detectionzones");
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
    public class AzoneConfigNextzones : object, System.ComponentModel.INotifyPropertyChanged {
        
        private AzoneConfigNextzonesAlarmzone[] alarmzoneField;
        
        private byte[] datauiField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alarm-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AzoneConfigNextzonesAlarmzone[] alarmzone {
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
}
#pragma warning restore 1591
