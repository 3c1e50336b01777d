namespace Onvif.Services
{
  using System.Diagnostics;
  using System.Xml.Serialization;
  using System.ServiceModel;
  using System.Xml;

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [DebuggerStepThroughAttribute()]
  [MessageContractAttribute(IsWrapped=true, WrapperName="GetAudioOutputsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl")]
  public partial class GetAudioOutputsResponse1 
  {  
      [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
      [System.Xml.Serialization.XmlElementAttribute("Token")]
      public string[] Token;
      
      public GetAudioOutputsResponse1()
      {
      }
      
      public GetAudioOutputsResponse1(string[] Token)
      {
          this.Token = Token; 
      }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [DebuggerStepThroughAttribute()]
  [MessageContractAttribute(IsWrapped=true, WrapperName="GetAudioSourceConfigurationOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl")]
  public partial class GetAudioSourceConfigurationOptionsRequest1 
  {  
      [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
      public string AudioSourceToken;
      
      [MessageBodyMemberAttribute(Namespace="", Order=1)]
      [XmlAnyElementAttribute()]
      public XmlElement[] Any;

      public GetAudioSourceConfigurationOptionsRequest1()
      {
      }
      
      public GetAudioSourceConfigurationOptionsRequest1(string AudioSourceToken, XmlElement[] Any)
      {
          this.AudioSourceToken = AudioSourceToken;
          this.Any = Any;
      }
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [DebuggerStepThroughAttribute()]
  [MessageContractAttribute(IsWrapped=true, WrapperName="GetAudioSourceConfigurationOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl")]
  public partial class GetAudioSourceConfigurationOptionsResponse1 
  {
      [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
      public AudioSourceConfigurationOptions AudioSourceOptions;
      
      [MessageBodyMemberAttribute(Namespace="", Order=1)]
      [XmlAnyElementAttribute()]
      public XmlElement[] Any;

      public GetAudioSourceConfigurationOptionsResponse1()
      {
      }
      
      public GetAudioSourceConfigurationOptionsResponse1(AudioSourceConfigurationOptions AudioSourceOptions, XmlElement[] Any)
      {
          this.AudioSourceOptions = AudioSourceOptions;
          this.Any = Any;
      }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [DebuggerStepThroughAttribute()]
  [MessageContractAttribute(IsWrapped=true, WrapperName="GetAudioSourceConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl")]
  public partial class GetAudioSourceConfigurationRequest1 
  {  
      [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
      public string AudioSourceToken;
      
      [MessageBodyMemberAttribute(Namespace="", Order=1)]
      [XmlAnyElementAttribute()]
      public XmlElement[] Any;

      public GetAudioSourceConfigurationRequest1()
      {
      }
      
      public GetAudioSourceConfigurationRequest1(string AudioSourceToken, XmlElement[] Any)
      {
          this.AudioSourceToken = AudioSourceToken;
          this.Any = Any;
      }
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [DebuggerStepThroughAttribute()]
  [MessageContractAttribute(IsWrapped=true, WrapperName="GetAudioSourceConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl")]
  public partial class GetAudioSourceConfigurationResponse1 
  {
      [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
      public AudioSourceConfiguration AudioSourceConfiguration;
      
      [MessageBodyMemberAttribute(Namespace="", Order=1)]
      [XmlAnyElementAttribute()]
      public XmlElement[] Any;

      public GetAudioSourceConfigurationResponse1()
      {
      }
      
      public GetAudioSourceConfigurationResponse1(AudioSourceConfiguration AudioSourceConfiguration, XmlElement[] Any)
      {
          this.AudioSourceConfiguration = AudioSourceConfiguration;
          this.Any = Any;
      }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [DebuggerStepThroughAttribute()]
  [MessageContractAttribute(IsWrapped=true, WrapperName="GetAudioSourcesResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl")]
  public partial class GetAudioSourcesResponse1 
  {  
      [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
      [System.Xml.Serialization.XmlElementAttribute("Token")]
      public string[] Token;
      
      public GetAudioSourcesResponse1()
      {
      }
      
      public GetAudioSourcesResponse1(string[] Token)
      {
          this.Token = Token; 
      }
  }
}
