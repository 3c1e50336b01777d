namespace Onvif.Services
{
    using System;
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    public enum Dot11SecurityMode {
        
        None,
        
        WEP,
        
        PSK,
        
        Dot1X,
        
        Extended,
    }
}
