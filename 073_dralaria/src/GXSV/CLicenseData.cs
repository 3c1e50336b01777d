#pragma warning disable 1591

namespace GXSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CLicenseData", Namespace="http://schemas.datacontract.org/2004/07/GXSV")]
    public partial class CLicenseData {
        
        private string ActiveDirectoryOperatorsField;
        
        private System.DateTime ActiveDirectoryOperatorsExpiryField;
        
        private string ActiveDirectoryUsersField;
        
        private System.DateTime ActiveDirectoryUsersExpiryField;
        
        private string ApartmentsField;
        
        private System.DateTime ApartmentsExpiryField;
        
        private string ApplicationVersionField;
        
        private string AttendanceField;
        
        private System.DateTime AttendanceExpiryField;
        
        private string BetaFeaturesField;
        
        private System.DateTime BetaFeaturesExpiryField;
        
        private string BiometricsField;
        
        private System.DateTime BiometricsExpiryField;
        
        private string BookingSystemField;
        
        private System.DateTime BookingSystemExpiryField;
        
        private string CSVImportField;
        
        private System.DateTime CSVImportExpiryField;
        
        private string CalendarActionsField;
        
        private System.DateTime CalendarActionsExpiryField;
        
        private string DataSyncServiceField;
        
        private System.DateTime DataSyncServiceExpiryField;
        
        private string DoorGroupsInDoorGroupsField;
        
        private System.DateTime DoorGroupsInDoorGroupsExpiryField;
        
        private System.DateTime EMailOnEventExpiryField;
        
        private string EMailOnEventsField;
        
        private string EMailReportsField;
        
        private System.DateTime EMailReportsExpiryField;
        
        private string FloorPlansField;
        
        private System.DateTime FloorPlansExpiryField;
        
        private string GXSOAPInterfaceField;
        
        private System.DateTime GXSOAPInterfaceExpiryField;
        
        private long IDField;
        
        private long IndexField;
        private string InovonicsIntegrationField;

        private System.DateTime InovonicsIntegrationExpiryField;

        private string InstallerAddressField;

        private string InstallerContactField;

        private string InstallerEmailField;

        private string InstallerFaxField;

        private string InstallerNameField;

        private string InstallerPhoneField;

        private string KeySecureIntegrationField;

        private System.DateTime KeySecureIntegrationExpiryField;

        private string KeyWatcherIntegrationField;

        private System.DateTime KeyWatcherIntegrationExpiryField;

        private string LicenseDataField;

        private string LicenseVersionField;
        
        private string MachineDataField;
        
        private string MusterReportField;
        
        private System.DateTime MusterReportExpiryField;
        
        private string NameField;
        
        private string Name2Field;
        
        private string NumOfAllegionDoorsField;
        
        private System.DateTime NumOfAllegionDoorsExpiryField;
        
        private string NumOfControllerSNMPField;
        
        private System.DateTime NumOfControllerSNMPExpiryField;
        
        private string NumOfSIPField;
        
        private System.DateTime NumOfSIPExpiryField;
        
        private string NumberOfAperioDoorsField;
        
        private System.DateTime NumberOfAperioDoorsExpiryField;
        
        private string NumberOfAreasField;
        
        private System.DateTime NumberOfAreasExpiryField;
        
        private string NumberOfBiometricsField;
        
        private System.DateTime NumberOfBiometricsExpiryField;
        
        private string NumberOfCamerasField;
        
        private System.DateTime NumberOfCamerasExpiryField;
        
        private string NumberOfClientsField;
        
        private System.DateTime NumberOfClientsExpiryField;
        
        private string NumberOfControllersField;
        
        private System.DateTime NumberOfControllersExpiryField;
        
        private string NumberOfDVRsField;
        
        private System.DateTime NumberOfDVRsExpiryField;
        
        private string NumberOfDoorsField;
        
        private System.DateTime NumberOfDoorsExpiryField;
        
        private string NumberOfElevatorHLIsField;
        
        private System.DateTime NumberOfElevatorHLIsExpiryField;
        
        private string NumberOfICT485ReadersField;
        
        private System.DateTime NumberOfICT485ReadersExpiryField;
        
        private string NumberOfInovonicsIntegrationField;
        
        private System.DateTime NumberOfInovonicsIntegrationExpiryField;
        
        private string NumberOfIntercomsField;
        
        private System.DateTime NumberOfIntercomsExpiryField;
        
        private string NumberOfKabaLocksField;
        
        private System.DateTime NumberOfKabaLocksExpiryField;
        
        private string NumberOfOSDPNumbersField;
        
        private string NumberOfOSDPReadersField;
        
        private string NumberOfOperatorsField;
        
        private System.DateTime NumberOfOperatorsExpiryField;
        
        private string NumberOfPTZEventTriggersField;
        
        private System.DateTime NumberOfPTZEventTriggersExpiryField;
        
        private string NumberOfRedwallIntegrationField;
        
        private System.DateTime NumberOfRedwallIntegrationExpiryField;
        
        private string NumberOfSallisDoorsField;
        
        private System.DateTime NumberOfSallisDoorsExpiryField;
        
        private string NumberOfSaltoDoorsField;
        
        private System.DateTime NumberOfSaltoDoorsExpiryField;
        
        private string NumberOfSitesField;
        
        private System.DateTime NumberOfSitesExpiryField;
        
        private string NumberOfThirdPartyGenericReadersField;
        
        private System.DateTime NumberOfThirdPartyGenericReadersExpiryField;
        
        private string NumberOfUsersField;
        
        private System.DateTime NumberOfUsersExpiryField;
        
        private string NumberOfWebOperatorsField;
        
        private System.DateTime NumberOfWebOperatorsExpiryField;
        
        private string PINPlusNAsDuressField;
        
        private System.DateTime PINPlusNAsDuressExpiryField;
        
        private string PTZEventTriggerField;
        
        private System.DateTime PTZEventTriggerExpiryField;
        
        private string PhotoIDField;
        
        private System.DateTime PhotoIDExpiryField;
        
        private string RedwallIntegrationField;
        
        private System.DateTime RedwallIntegrationExpiryField;
        
        private System.DateTime SDKExpiryField;
        
        private string SerialNumberField;
        
        private string SiteAddressField;
        
        private string SiteContactField;
        
        private string SiteEMailField;
        
        private string SiteFaxField;
        
        private string SiteNameField;
        
        private string SitePhoneField;
        
        private System.DateTime SoftwareExpiryField;
        
        private System.DateTime SoftwareMaintenanceExpiryField;
        
        private string SupportsComsField;
        
        private System.DateTime SupportsComsExpiryField;
        
        private string VideoIntegrationField;
        
        private System.DateTime VideoVerificationExpiryField;
        
        private string VingCardIntegrationField;
        
        private System.DateTime VingCardIntegrationExpiryField;
        
        private string VisitorManagementField;
        
        private System.DateTime VisitorManagementExpiryField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActiveDirectoryOperators {
            get {
                return this.ActiveDirectoryOperatorsField;
            }
            set {
                this.ActiveDirectoryOperatorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ActiveDirectoryOperatorsExpiry {
            get {
                return this.ActiveDirectoryOperatorsExpiryField;
            }
            set {
                this.ActiveDirectoryOperatorsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActiveDirectoryUsers {
            get {
                return this.ActiveDirectoryUsersField;
            }
            set {
                this.ActiveDirectoryUsersField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ActiveDirectoryUsersExpiry {
            get {
                return this.ActiveDirectoryUsersExpiryField;
            }
            set {
                this.ActiveDirectoryUsersExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Apartments {
            get {
                return this.ApartmentsField;
            }
            set {
                this.ApartmentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ApartmentsExpiry {
            get {
                return this.ApartmentsExpiryField;
            }
            set {
                this.ApartmentsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationVersion {
            get {
                return this.ApplicationVersionField;
            }
            set {
                this.ApplicationVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Attendance {
            get {
                return this.AttendanceField;
            }
            set {
                this.AttendanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime AttendanceExpiry {
            get {
                return this.AttendanceExpiryField;
            }
            set {
                this.AttendanceExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BetaFeatures {
            get {
                return this.BetaFeaturesField;
            }
            set {
                this.BetaFeaturesField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BetaFeaturesExpiry {
            get {
                return this.BetaFeaturesExpiryField;
            }
            set {
                this.BetaFeaturesExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Biometrics {
            get {
                return this.BiometricsField;
            }
            set {
                this.BiometricsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BiometricsExpiry {
            get {
                return this.BiometricsExpiryField;
            }
            set {
                this.BiometricsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BookingSystem {
            get {
                return this.BookingSystemField;
            }
            set {
                this.BookingSystemField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BookingSystemExpiry {
            get {
                return this.BookingSystemExpiryField;
            }
            set {
                this.BookingSystemExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CSVImport {
            get {
                return this.CSVImportField;
            }
            set {
                this.CSVImportField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CSVImportExpiry {
            get {
                return this.CSVImportExpiryField;
            }
            set {
                this.CSVImportExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CalendarActions {
            get {
                return this.CalendarActionsField;
            }
            set {
                this.CalendarActionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CalendarActionsExpiry {
            get {
                return this.CalendarActionsExpiryField;
            }
            set {
                this.CalendarActionsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataSyncService {
            get {
                return this.DataSyncServiceField;
            }
            set {
                this.DataSyncServiceField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataSyncServiceExpiry {
            get {
                return this.DataSyncServiceExpiryField;
            }
            set {
                this.DataSyncServiceExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DoorGroupsInDoorGroups {
            get {
                return this.DoorGroupsInDoorGroupsField;
            }
            set {
                this.DoorGroupsInDoorGroupsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DoorGroupsInDoorGroupsExpiry {
            get {
                return this.DoorGroupsInDoorGroupsExpiryField;
            }
            set {
                this.DoorGroupsInDoorGroupsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EMailOnEventExpiry {
            get {
                return this.EMailOnEventExpiryField;
            }
            set {
                this.EMailOnEventExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EMailOnEvents {
            get {
                return this.EMailOnEventsField;
            }
            set {
                this.EMailOnEventsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EMailReports {
            get {
                return this.EMailReportsField;
            }
            set {
                this.EMailReportsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EMailReportsExpiry {
            get {
                return this.EMailReportsExpiryField;
            }
            set {
                this.EMailReportsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FloorPlans {
            get {
                return this.FloorPlansField;
            }
            set {
                this.FloorPlansField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FloorPlansExpiry {
            get {
                return this.FloorPlansExpiryField;
            }
            set {
                this.FloorPlansExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GXSOAPInterface {
            get {
                return this.GXSOAPInterfaceField;
            }
            set {
                this.GXSOAPInterfaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime GXSOAPInterfaceExpiry {
            get {
                return this.GXSOAPInterfaceExpiryField;
            }
            set {
                this.GXSOAPInterfaceExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Index {
            get {
                return this.IndexField;
            }
            set {
                this.IndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InovonicsIntegration {
            get {
                return this.InovonicsIntegrationField;
            }
            set {
                this.InovonicsIntegrationField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime InovonicsIntegrationExpiry {
            get {
                return this.InovonicsIntegrationExpiryField;
            }
            set {
                this.InovonicsIntegrationExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InstallerAddress {
            get {
                return this.InstallerAddressField;
            }
            set {
                this.InstallerAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InstallerContact {
            get {
                return this.InstallerContactField;
            }
            set {
                this.InstallerContactField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InstallerEmail {
            get {
                return this.InstallerEmailField;
            }
            set {
                this.InstallerEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InstallerFax {
            get {
                return this.InstallerFaxField;
            }
            set {
                this.InstallerFaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InstallerName {
            get {
                return this.InstallerNameField;
            }
            set {
                this.InstallerNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InstallerPhone {
            get {
                return this.InstallerPhoneField;
            }
            set {
                this.InstallerPhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KeySecureIntegration {
            get {
                return this.KeySecureIntegrationField;
            }
            set {
                this.KeySecureIntegrationField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime KeySecureIntegrationExpiry {
            get {
                return this.KeySecureIntegrationExpiryField;
            }
            set {
                this.KeySecureIntegrationExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KeyWatcherIntegration {
            get {
                return this.KeyWatcherIntegrationField;
            }
            set {
                this.KeyWatcherIntegrationField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime KeyWatcherIntegrationExpiry {
            get {
                return this.KeyWatcherIntegrationExpiryField;
            }
            set {
                this.KeyWatcherIntegrationExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseData {
            get {
                return this.LicenseDataField;
            }
            set {
                this.LicenseDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseVersion {
            get {
                return this.LicenseVersionField;
            }
            set {
                this.LicenseVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineData {
            get {
                return this.MachineDataField;
            }
            set {
                this.MachineDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MusterReport {
            get {
                return this.MusterReportField;
            }
            set {
                this.MusterReportField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime MusterReportExpiry {
            get {
                return this.MusterReportExpiryField;
            }
            set {
                this.MusterReportExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name2 {
            get {
                return this.Name2Field;
            }
            set {
                this.Name2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumOfAllegionDoors {
            get {
                return this.NumOfAllegionDoorsField;
            }
            set {
                this.NumOfAllegionDoorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumOfAllegionDoorsExpiry {
            get {
                return this.NumOfAllegionDoorsExpiryField;
            }
            set {
                this.NumOfAllegionDoorsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumOfControllerSNMP {
            get {
                return this.NumOfControllerSNMPField;
            }
            set {
                this.NumOfControllerSNMPField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumOfControllerSNMPExpiry {
            get {
                return this.NumOfControllerSNMPExpiryField;
            }
            set {
                this.NumOfControllerSNMPExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumOfSIP {
            get {
                return this.NumOfSIPField;
            }
            set {
                this.NumOfSIPField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumOfSIPExpiry {
            get {
                return this.NumOfSIPExpiryField;
            }
            set {
                this.NumOfSIPExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfAperioDoors {
            get {
                return this.NumberOfAperioDoorsField;
            }
            set {
                this.NumberOfAperioDoorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfAperioDoorsExpiry {
            get {
                return this.NumberOfAperioDoorsExpiryField;
            }
            set {
                this.NumberOfAperioDoorsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfAreas {
            get {
                return this.NumberOfAreasField;
            }
            set {
                this.NumberOfAreasField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfAreasExpiry {
            get {
                return this.NumberOfAreasExpiryField;
            }
            set {
                this.NumberOfAreasExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfBiometrics {
            get {
                return this.NumberOfBiometricsField;
            }
            set {
                this.NumberOfBiometricsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfBiometricsExpiry {
            get {
                return this.NumberOfBiometricsExpiryField;
            }
            set {
                this.NumberOfBiometricsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfCameras {
            get {
                return this.NumberOfCamerasField;
            }
            set {
                this.NumberOfCamerasField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfCamerasExpiry {
            get {
                return this.NumberOfCamerasExpiryField;
            }
            set {
                this.NumberOfCamerasExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfClients {
            get {
                return this.NumberOfClientsField;
            }
            set {
                this.NumberOfClientsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfClientsExpiry {
            get {
                return this.NumberOfClientsExpiryField;
            }
            set {
                this.NumberOfClientsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfControllers {
            get {
                return this.NumberOfControllersField;
            }
            set {
                this.NumberOfControllersField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfControllersExpiry {
            get {
                return this.NumberOfControllersExpiryField;
            }
            set {
                this.NumberOfControllersExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfDVRs {
            get {
                return this.NumberOfDVRsField;
            }
            set {
                this.NumberOfDVRsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfDVRsExpiry {
            get {
                return this.NumberOfDVRsExpiryField;
            }
            set {
                this.NumberOfDVRsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfDoors {
            get {
                return this.NumberOfDoorsField;
            }
            set {
                this.NumberOfDoorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfDoorsExpiry {
            get {
                return this.NumberOfDoorsExpiryField;
            }
            set {
                this.NumberOfDoorsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfElevatorHLIs {
            get {
                return this.NumberOfElevatorHLIsField;
            }
            set {
                this.NumberOfElevatorHLIsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfElevatorHLIsExpiry {
            get {
                return this.NumberOfElevatorHLIsExpiryField;
            }
            set {
                this.NumberOfElevatorHLIsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfICT485Readers {
            get {
                return this.NumberOfICT485ReadersField;
            }
            set {
                this.NumberOfICT485ReadersField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfICT485ReadersExpiry {
            get {
                return this.NumberOfICT485ReadersExpiryField;
            }
            set {
                this.NumberOfICT485ReadersExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfInovonicsIntegration {
            get {
                return this.NumberOfInovonicsIntegrationField;
            }
            set {
                this.NumberOfInovonicsIntegrationField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfInovonicsIntegrationExpiry {
            get {
                return this.NumberOfInovonicsIntegrationExpiryField;
            }
            set {
                this.NumberOfInovonicsIntegrationExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfIntercoms {
            get {
                return this.NumberOfIntercomsField;
            }
            set {
                this.NumberOfIntercomsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfIntercomsExpiry {
            get {
                return this.NumberOfIntercomsExpiryField;
            }
            set {
                this.NumberOfIntercomsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfKabaLocks {
            get {
                return this.NumberOfKabaLocksField;
            }
            set {
                this.NumberOfKabaLocksField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfKabaLocksExpiry {
            get {
                return this.NumberOfKabaLocksExpiryField;
            }
            set {
                this.NumberOfKabaLocksExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfOSDPNumbers {
            get {
                return this.NumberOfOSDPNumbersField;
            }
            set {
                this.NumberOfOSDPNumbersField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfOSDPReaders {
            get {
                return this.NumberOfOSDPReadersField;
            }
            set {
                this.NumberOfOSDPReadersField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfOperators {
            get {
                return this.NumberOfOperatorsField;
            }
            set {
                this.NumberOfOperatorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfOperatorsExpiry {
            get {
                return this.NumberOfOperatorsExpiryField;
            }
            set {
                this.NumberOfOperatorsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfPTZEventTriggers {
            get {
                return this.NumberOfPTZEventTriggersField;
            }
            set {
                this.NumberOfPTZEventTriggersField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfPTZEventTriggersExpiry {
            get {
                return this.NumberOfPTZEventTriggersExpiryField;
            }
            set {
                this.NumberOfPTZEventTriggersExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfRedwallIntegration {
            get {
                return this.NumberOfRedwallIntegrationField;
            }
            set {
                this.NumberOfRedwallIntegrationField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfRedwallIntegrationExpiry {
            get {
                return this.NumberOfRedwallIntegrationExpiryField;
            }
            set {
                this.NumberOfRedwallIntegrationExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfSallisDoors {
            get {
                return this.NumberOfSallisDoorsField;
            }
            set {
                this.NumberOfSallisDoorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfSallisDoorsExpiry {
            get {
                return this.NumberOfSallisDoorsExpiryField;
            }
            set {
                this.NumberOfSallisDoorsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfSaltoDoors {
            get {
                return this.NumberOfSaltoDoorsField;
            }
            set {
                this.NumberOfSaltoDoorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfSaltoDoorsExpiry {
            get {
                return this.NumberOfSaltoDoorsExpiryField;
            }
            set {
                this.NumberOfSaltoDoorsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfSites {
            get {
                return this.NumberOfSitesField;
            }
            set {
                this.NumberOfSitesField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfSitesExpiry {
            get {
                return this.NumberOfSitesExpiryField;
            }
            set {
                this.NumberOfSitesExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfThirdPartyGenericReaders {
            get {
                return this.NumberOfThirdPartyGenericReadersField;
            }
            set {
                this.NumberOfThirdPartyGenericReadersField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfThirdPartyGenericReadersExpiry {
            get {
                return this.NumberOfThirdPartyGenericReadersExpiryField;
            }
            set {
                this.NumberOfThirdPartyGenericReadersExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfUsers {
            get {
                return this.NumberOfUsersField;
            }
            set {
                this.NumberOfUsersField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfUsersExpiry {
            get {
                return this.NumberOfUsersExpiryField;
            }
            set {
                this.NumberOfUsersExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberOfWebOperators {
            get {
                return this.NumberOfWebOperatorsField;
            }
            set {
                this.NumberOfWebOperatorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NumberOfWebOperatorsExpiry {
            get {
                return this.NumberOfWebOperatorsExpiryField;
            }
            set {
                this.NumberOfWebOperatorsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PINPlusNAsDuress {
            get {
                return this.PINPlusNAsDuressField;
            }
            set {
                this.PINPlusNAsDuressField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PINPlusNAsDuressExpiry {
            get {
                return this.PINPlusNAsDuressExpiryField;
            }
            set {
                this.PINPlusNAsDuressExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PTZEventTrigger {
            get {
                return this.PTZEventTriggerField;
            }
            set {
                this.PTZEventTriggerField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PTZEventTriggerExpiry {
            get {
                return this.PTZEventTriggerExpiryField;
            }
            set {
                this.PTZEventTriggerExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhotoID {
            get {
                return this.PhotoIDField;
            }
            set {
                this.PhotoIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PhotoIDExpiry {
            get {
                return this.PhotoIDExpiryField;
            }
            set {
                this.PhotoIDExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RedwallIntegration {
            get {
                return this.RedwallIntegrationField;
            }
            set {
                this.RedwallIntegrationField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RedwallIntegrationExpiry {
            get {
                return this.RedwallIntegrationExpiryField;
            }
            set {
                this.RedwallIntegrationExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SDKExpiry {
            get {
                return this.SDKExpiryField;
            }
            set {
                this.SDKExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SiteAddress {
            get {
                return this.SiteAddressField;
            }
            set {
                this.SiteAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SiteContact {
            get {
                return this.SiteContactField;
            }
            set {
                this.SiteContactField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SiteEMail {
            get {
                return this.SiteEMailField;
            }
            set {
                this.SiteEMailField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SiteFax {
            get {
                return this.SiteFaxField;
            }
            set {
                this.SiteFaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SiteName {
            get {
                return this.SiteNameField;
            }
            set {
                this.SiteNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SitePhone {
            get {
                return this.SitePhoneField;
            }
            set {
                this.SitePhoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SoftwareExpiry {
            get {
                return this.SoftwareExpiryField;
            }
            set {
                this.SoftwareExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SoftwareMaintenanceExpiry {
            get {
                return this.SoftwareMaintenanceExpiryField;
            }
            set {
                this.SoftwareMaintenanceExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupportsComs {
            get {
                return this.SupportsComsField;
            }
            set {
                this.SupportsComsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SupportsComsExpiry {
            get {
                return this.SupportsComsExpiryField;
            }
            set {
                this.SupportsComsExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VideoIntegration {
            get {
                return this.VideoIntegrationField;
            }
            set {
                this.VideoIntegrationField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime VideoVerificationExpiry {
            get {
                return this.VideoVerificationExpiryField;
            }
            set {
                this.VideoVerificationExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VingCardIntegration {
            get {
                return this.VingCardIntegrationField;
            }
            set {
                this.VingCardIntegrationField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime VingCardIntegrationExpiry {
            get {
                return this.VingCardIntegrationExpiryField;
            }
            set {
                this.VingCardIntegrationExpiryField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitorManagement {
            get {
                return this.VisitorManagementField;
            }
            set {
                this.VisitorManagementField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime VisitorManagementExpiry {
            get {
                return this.VisitorManagementExpiryField;
            }
            set {
                this.VisitorManagementExpiryField = value;
            }
        }
    }
}
