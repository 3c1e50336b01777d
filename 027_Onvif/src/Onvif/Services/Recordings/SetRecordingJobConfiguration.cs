using System.Diagnostics;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ComponentModel;
using Onvif.Services.Recordings;

namespace Onvif.Services.Recordings
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl")]
    public class TrackOptions : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int spareTotalField;

        private bool spareTotalFieldSpecified;

        private int spareVideoField;

        private bool spareVideoFieldSpecified;

        private int spareAudioField;

        private bool spareAudioFieldSpecified;

        private int spareMetadataField;

        private bool spareMetadataFieldSpecified;

        private System.Xml.XmlAttribute[] anyAttrField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SpareTotal {
            get {
                return this.spareTotalField;
            }
            set {
                this.spareTotalField = value;
                this.RaisePropertyChanged("SpareTotal");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpareTotalSpecified {
            get {
                return this.spareTotalFieldSpecified;
            }
            set {
                this.spareTotalFieldSpecified = value;
                this.RaisePropertyChanged("SpareTotalSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SpareVideo {
            get {
                return this.spareVideoField;
            }
            set {
                this.spareVideoField = value;
                this.RaisePropertyChanged("SpareVideo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpareVideoSpecified {
            get {
                return this.spareVideoFieldSpecified;
            }
            set {
                this.spareVideoFieldSpecified = value;
                this.RaisePropertyChanged("SpareVideoSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SpareAudio {
            get {
                return this.spareAudioField;
            }
            set {
                this.spareAudioField = value;
                this.RaisePropertyChanged("SpareAudio");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpareAudioSpecified {
            get {
                return this.spareAudioFieldSpecified;
            }
            set {
                this.spareAudioFieldSpecified = value;
                this.RaisePropertyChanged("SpareAudioSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SpareMetadata {
            get {
                return this.spareMetadataField;
            }
            set {
                this.spareMetadataField = value;
                this.RaisePropertyChanged("SpareMetadata");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpareMetadataSpecified {
            get {
                return this.spareMetadataFieldSpecified;
            }
            set {
                this.spareMetadataFieldSpecified = value;
                this.RaisePropertyChanged("SpareMetadataSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
                this.RaisePropertyChanged("AnyAttr");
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

namespace Onvif.Services.Recordings
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.onvif.org/ver10/schema")]
    public class StorageReferencePath : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string storageTokenField;

        private string relativePathField;

        private StorageReferencePathExtension extensionField;

        private System.Xml.XmlAttribute[] anyAttrField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string StorageToken {
            get {
                return this.storageTokenField;
            }
            set {
                this.storageTokenField = value;
                this.RaisePropertyChanged("StorageToken");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string RelativePath {
            get {
                return this.relativePathField;
            }
            set {
                this.relativePathField = value;
                this.RaisePropertyChanged("RelativePath");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public StorageReferencePathExtension Extension {
            get {
                return this.extensionField;
            }
            set {
                this.extensionField = value;
                this.RaisePropertyChanged("Extension");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
                this.RaisePropertyChanged("AnyAttr");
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

namespace Onvif.Services.Recordings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetRecordingJobConfiguration", WrapperNamespace="http://www.onvif.org/ver10/recording/wsdl", IsWrapped=true)]
    public class SetRecordingJobConfigurationRequest
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl", Order=0)]
        public string JobToken;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl", Order=1)]
        public Onvif.Services.Recordings.RecordingJobConfiguration JobConfiguration;

        public SetRecordingJobConfigurationRequest()
        {
        }

        public SetRecordingJobConfigurationRequest(string JobToken, Onvif.Services.Recordings.RecordingJobConfiguration JobConfiguration)
        {
            this.JobToken = JobToken;
            this.JobConfiguration = JobConfiguration;
        }
    }
}

namespace Onvif.Services.Recordings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetRecordingJobConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/recording/wsdl", IsWrapped=true)]
    public class SetRecordingJobConfigurationResponse
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl", Order=0)]
        public Onvif.Services.Recordings.RecordingJobConfiguration JobConfiguration;

        public SetRecordingJobConfigurationResponse()
        {
        }

        public SetRecordingJobConfigurationResponse(Onvif.Services.Recordings.RecordingJobConfiguration JobConfiguration)
        {
            this.JobConfiguration = JobConfiguration;
        }
    }
}

namespace Onvif.Services.Recordings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StopExportRecordedData", WrapperNamespace="http://www.onvif.org/ver10/recording/wsdl", IsWrapped=true)]
    public class StopExportRecordedDataRequest
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl", Order=0)]
        public string OperationToken;

        public StopExportRecordedDataRequest()
        {
        }

        public StopExportRecordedDataRequest(string OperationToken)
        {
            this.OperationToken = OperationToken;
        }
    }
}

namespace Onvif.Services.Recordings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="StopExportRecordedDataResponse", WrapperNamespace="http://www.onvif.org/ver10/recording/wsdl", IsWrapped=true)]
    public class StopExportRecordedDataResponse
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl", Order=0)]
        public float Progress;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/recording/wsdl", Order=1)]
        public ArrayOfFileProgress FileProgressStatus;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;

        public StopExportRecordedDataResponse()
        {
        }

        public StopExportRecordedDataResponse(float Progress, ArrayOfFileProgress FileProgressStatus, System.Xml.XmlElement Any)
        {
            this.Progress = Progress;
            this.FileProgressStatus = FileProgressStatus;
            this.Any = Any;
        }
    }
}
