namespace Jupiter
{
    using System.Xml.Serialization;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PzoneConfig : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string zonenumberField;
        
        private string zonelabelField;
        
        private string outputdelayField;
        
        private PzoneConfigDetectionzones detectionzonesField;
        
        private byte[] datauiField;
        
        public PzoneConfig() {
            this.outputdelayField = "60";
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
        [System.ComponentModel.DefaultValueAttribute("60")]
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
        [System.Xml.Serialization.XmlElementAttribute("detection-zones", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PzoneConfigDetectionzones detectionzones {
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
    public class PzoneConfigDetectionzones : object, System.ComponentModel.INotifyPropertyChanged {
        
        private PzoneConfigDetectionzonesDetectionzone[] detectionzoneField;
        
        private byte[] datauiField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("detection-zone", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PzoneConfigDetectionzonesDetectionzone[] detectionzone {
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
    public class PzoneConfigDetectionzonesDetectionzone : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string zonenumberField;
        
        private byte[] datauiField;
        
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
