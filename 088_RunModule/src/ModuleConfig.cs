using System;
using System.Xml.Serialization;
using Jupiter;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class ModuleConfig : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string modulenumberField;
    
    private string modulelabelField;
    
    private ModuleConfigBiodevices itemField;

    private ModuleConfigModuleloops itemField2;
    
    private byte[] datauiField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("module-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger")]
    public string modulenumber {
        get {
            return this.modulenumberField;
        }
        set {
            this.modulenumberField = value;
            this.RaisePropertyChanged("modulenumber");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("module-label", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="token")]
    public string modulelabel {
        get {
            return this.modulelabelField;
        }
        set {
            this.modulelabelField = value;
            this.RaisePropertyChanged("modulelabel");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("bio-devices", typeof(ModuleConfigBiodevices), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public ModuleConfigBiodevices Item {
        get {
            return this.itemField;
        }
        set {
            this.itemField = value;
            this.RaisePropertyChanged("Item");
        }
    }

    [System.Xml.Serialization.XmlElementAttribute("module-loops", typeof(ModuleConfigModuleloops), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public ModuleConfigModuleloops Item2 {
        get {
            return this.itemField2;
        }
        set {
            this.itemField2 = value;
            this.RaisePropertyChanged("Item2");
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
