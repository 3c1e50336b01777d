namespace Jupiter
{
    using System.Xml.Serialization;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ModuleConfigModuleloops : object, System.ComponentModel.INotifyPropertyChanged {
        
        private LoopConfig[] moduleloopField;
        
        private byte[] datauiField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("module-loop", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LoopConfig[] moduleloop {
            get {
                return this.moduleloopField;
            }
            set {
                this.moduleloopField = value;
                this.RaisePropertyChanged("moduleloop");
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
