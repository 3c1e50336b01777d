namespace dralaria.driver.bolid.module.api.v1_6_1_3116 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultComPorts {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TComPort[] operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TComPort[] OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultKeyDataList {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TKeyData[] operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TKeyData[] OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TKeyData {
        
        private int idField;
        
        private int codeTypeField;
        
        private int additionalCodeTypeField;
        
        private string codeField;
        
        private string additionalCodeField;
        
        private int personIdField;
        
        private int accessLevelIdField;
        
        private System.DateTime startDateField;
        
        private System.DateTime endDateField;
        
        private bool isBlockedField;
        
        private bool isStoreInDeviceField;
        
        private bool isStoreInS2000Field;
        
        private bool isInStopListField;
        
        private string commentField;
        
        private string loginField;

        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public int CodeType {
            get {
                return this.codeTypeField;
            }
            set {
                this.codeTypeField = value;
            }
        }
        
        public int AdditionalCodeType {
            get {
                return this.additionalCodeTypeField;
            }
            set {
                this.additionalCodeTypeField = value;
            }
        }
        
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        public string AdditionalCode {
            get {
                return this.additionalCodeField;
            }
            set {
                this.additionalCodeField = value;
            }
        }
        
        public int PersonId {
            get {
                return this.personIdField;
            }
            set {
                this.personIdField = value;
            }
        }
        
        public int AccessLevelId {
            get {
                return this.accessLevelIdField;
            }
            set {
                this.accessLevelIdField = value;
            }
        }
        
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        public System.DateTime EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        public bool IsBlocked {
            get {
                return this.isBlockedField;
            }
            set {
                this.isBlockedField = value;
            }
        }
        
        public bool IsStoreInDevice {
            get {
                return this.isStoreInDeviceField;
            }
            set {
                this.isStoreInDeviceField = value;
            }
        }
        
        public bool IsStoreInS2000 {
            get {
                return this.isStoreInS2000Field;
            }
            set {
                this.isStoreInS2000Field = value;
            }
        }
        
        public bool IsInStopList {
            get {
                return this.isInStopListField;
            }
            set {
                this.isInStopListField = value;
            }
        }
        
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        public string Login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultKeyData {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TKeyData operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TKeyData OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultAccessLevelItem {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TAccessLevelItem operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TAccessLevelItem OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TAccessLevelItem {
        
        private int idField;
        
        private string itemTypeField;
        
        private int itemIdField;
        
        private int timeWindowIdField;
        
        private int rightsField;
        
        private int antipassbackField;
        
        private int lockTimeField;
        
        private bool isZonalAntipassbackField;
        
        private int doubleConfirmationIdField;
        
        private int tripleConfirmationIdField;
        
        private bool isConfirmingField;
        
        private bool isConfirmationButtonField;
        
        private bool isAddCodeField;

        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string ItemType {
            get {
                return this.itemTypeField;
            }
            set {
                this.itemTypeField = value;
            }
        }
        
        public int ItemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
            }
        }
        
        public int TimeWindowId {
            get {
                return this.timeWindowIdField;
            }
            set {
                this.timeWindowIdField = value;
            }
        }
        
        public int Rights {
            get {
                return this.rightsField;
            }
            set {
                this.rightsField = value;
            }
        }
        
        public int Antipassback {
            get {
                return this.antipassbackField;
            }
            set {
                this.antipassbackField = value;
            }
        }
        
        public int LockTime {
            get {
                return this.lockTimeField;
            }
            set {
                this.lockTimeField = value;
            }
        }
        
        public bool IsZonalAntipassback {
            get {
                return this.isZonalAntipassbackField;
            }
            set {
                this.isZonalAntipassbackField = value;
            }
        }
        
        public int DoubleConfirmationId {
            get {
                return this.doubleConfirmationIdField;
            }
            set {
                this.doubleConfirmationIdField = value;
            }
        }
        
        public int TripleConfirmationId {
            get {
                return this.tripleConfirmationIdField;
            }
            set {
                this.tripleConfirmationIdField = value;
            }
        }
        
        public bool IsConfirming {
            get {
                return this.isConfirmingField;
            }
            set {
                this.isConfirmingField = value;
            }
        }
        
        public bool IsConfirmationButton {
            get {
                return this.isConfirmationButtonField;
            }
            set {
                this.isConfirmationButtonField = value;
            }
        }
        
        public bool IsAddCode {
            get {
                return this.isAddCodeField;
            }
            set {
                this.isAddCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResult {
        
        private bool successField;
        
        private TServiceError serviceErrorField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultTimeInterval {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TTimeInterval operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TTimeInterval OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TTimeInterval {
        
        private int idField;
        
        private int timeWindowIdField;
        
        private System.DateTime startTimeField;
        
        private System.DateTime endTimeField;
        
        private bool[] daysField;
        
        private bool isEnterActivityField;
        
        private bool isExitActivityField;
        
        private bool isAccessSaturdayField;
        
        private bool isAccessSundayField;
        
        private bool isAccessHolidayField;

        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public int TimeWindowId {
            get {
                return this.timeWindowIdField;
            }
            set {
                this.timeWindowIdField = value;
            }
        }
        
        public System.DateTime StartTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        public System.DateTime EndTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        public bool[] Days {
            get {
                return this.daysField;
            }
            set {
                this.daysField = value;
            }
        }
        
        public bool IsEnterActivity {
            get {
                return this.isEnterActivityField;
            }
            set {
                this.isEnterActivityField = value;
            }
        }
        
        public bool IsExitActivity {
            get {
                return this.isExitActivityField;
            }
            set {
                this.isExitActivityField = value;
            }
        }
        
        public bool IsAccessSaturday {
            get {
                return this.isAccessSaturdayField;
            }
            set {
                this.isAccessSaturdayField = value;
            }
        }
        
        public bool IsAccessSunday {
            get {
                return this.isAccessSundayField;
            }
            set {
                this.isAccessSundayField = value;
            }
        }
        
        public bool IsAccessHoliday {
            get {
                return this.isAccessHolidayField;
            }
            set {
                this.isAccessHolidayField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultTimeWindows {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TTimeWindow[] operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TTimeWindow[] OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultTimeWindow {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TTimeWindow operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TTimeWindow OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultExitGroup {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TExitGroup operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TExitGroup OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultExitGroups {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TExitGroup[] operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TExitGroup[] OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultPosition {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TPosition operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TPosition OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultPositions {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TPosition[] operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TPosition[] OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultDepartment {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TDepartment operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TDepartment OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultDepartments {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TDepartment[] operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TDepartment[] OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultCompany {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TCompany operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TCompany OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultCompanies {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TCompany[] operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TCompany[] OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultString {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private string operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public string OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultStrings {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private string[] operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public string[] OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:OrionProIntf")]
    public partial class TOperationResultPersonData {
        
        private bool successField;
        
        private TServiceError serviceErrorField;
        
        private TPersonData operationResultField;

        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        public TServiceError ServiceError {
            get {
                return this.serviceErrorField;
            }
            set {
                this.serviceErrorField = value;
            }
        }
        
        public TPersonData OperationResult {
            get {
                return this.operationResultField;
            }
            set {
                this.operationResultField = value;
            }
        }
    }
}
