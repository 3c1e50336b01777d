using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace dralaria.driver.aurora.module.domain;

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraErrorDataContractBase", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
[KnownType(typeof(AuroraControlUnit))]
[KnownType(typeof(AuroraCredential))]
[KnownType(typeof(AuroraCredentialSiteSettings))]
[KnownType(typeof(AuroraDataContractBase))]
[KnownType(typeof(AuroraDatabaseInformation))]
[KnownType(typeof(AuroraDoor))]
[KnownType(typeof(AuroraDoorControlUnit))]
[KnownType(typeof(AuroraDoorGroupAccessLevel))]
[KnownType(typeof(AuroraElevatorBank))]
[KnownType(typeof(AuroraElevatorControlUnit))]
[KnownType(typeof(AuroraElevatorGroupAccessLevel))]
[KnownType(typeof(AuroraEPlexDoor))]
[KnownType(typeof(AuroraEPlexDoorGroup))]
[KnownType(typeof(AuroraEPlexDoorGroupScheduleSettings))]
[KnownType(typeof(AuroraEPlexGroupAccessLevel))]
[KnownType(typeof(AuroraFindPeopleMetadata))]
[KnownType(typeof(AuroraFloor))]
[KnownType(typeof(AuroraGateway))]
[KnownType(typeof(AuroraGroup))]
[KnownType(typeof(AuroraLicense))]
[KnownType(typeof(AuroraPerson))]
[KnownType(typeof(AuroraContact))]
[KnownType(typeof(AuroraPersonOptionalField))]
[KnownType(typeof(AuroraPersonSettingsBySite))]
[KnownType(typeof(AuroraPersonType))]
[KnownType(typeof(AuroraReader))]
[KnownType(typeof(AuroraRegistration))]
[KnownType(typeof(AuroraSchedule))]
[KnownType(typeof(AuroraSite))]
[KnownType(typeof(AuroraOptionalField))]
[KnownType(typeof(AuroraTransactionReport))]
public partial class AuroraErrorDataContractBase : object, System.Runtime.Serialization.IExtensibleDataObject {
    
    private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    private string ErrorField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Error {
        get {
            return this.ErrorField;
        }
        set {
            this.ErrorField = value;
        }
    }
    
    public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
        get {
            return this.extensionDataField;
        }
        set {
            this.extensionDataField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraDataContractBase", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
[KnownType(typeof(AuroraControlUnit))]
[KnownType(typeof(AuroraCredential))]
[KnownType(typeof(AuroraDoor))]
[KnownType(typeof(AuroraDoorControlUnit))]
[KnownType(typeof(AuroraElevatorBank))]
[KnownType(typeof(AuroraElevatorControlUnit))]
[KnownType(typeof(AuroraEPlexDoor))]
[KnownType(typeof(AuroraEPlexDoorGroup))]
[KnownType(typeof(AuroraFloor))]
[KnownType(typeof(AuroraGateway))]
[KnownType(typeof(AuroraGroup))]
[KnownType(typeof(AuroraLicense))]
[KnownType(typeof(AuroraPerson))]
[KnownType(typeof(AuroraContact))]
[KnownType(typeof(AuroraPersonType))]
[KnownType(typeof(AuroraReader))]
[KnownType(typeof(AuroraSchedule))]
[KnownType(typeof(AuroraSite))]
[KnownType(typeof(AuroraOptionalField))]
public partial class AuroraDataContractBase : AuroraErrorDataContractBase {
    
    private System.Guid IDField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public System.Guid ID {
        get {
            return this.IDField;
        }
        set {
            this.IDField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraLicense", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraLicense : AuroraDataContractBase {
    
    private LicenseType TypeField;
    
    private bool IsRegisteredField;
    
    private string SerialNumberField;
    
    private string UnlockCodeField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public LicenseType Type {
        get {
            return this.TypeField;
        }
        set {
            this.TypeField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
    public bool IsRegistered {
        get {
            return this.IsRegisteredField;
        }
        set {
            this.IsRegisteredField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
    public string SerialNumber {
        get {
            return this.SerialNumberField;
        }
        set {
            this.SerialNumberField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
    public string UnlockCode {
        get {
            return this.UnlockCodeField;
        }
        set {
            this.UnlockCodeField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraContact", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraContact : AuroraDataContractBase {
    
    private bool IsDealerField;
    
    private string NameField;
    
    private string AddressField;
    
    private string CityField;
    
    private string ProvinceField;
    
    private string PostalCodeField;
    
    private string CountryField;
    
    private string ContactNameField;
    
    private string EmailAddressField;
    
    private string PhoneNumberField;
    
    private string WebSiteField;
    
    private bool IsRegisteredField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public bool IsDealer {
        get {
            return this.IsDealerField;
        }
        set {
            this.IsDealerField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
    public string Address {
        get {
            return this.AddressField;
        }
        set {
            this.AddressField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
    public string City {
        get {
            return this.CityField;
        }
        set {
            this.CityField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
    public string Province {
        get {
            return this.ProvinceField;
        }
        set {
            this.ProvinceField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
    public string PostalCode {
        get {
            return this.PostalCodeField;
        }
        set {
            this.PostalCodeField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
    public string Country {
        get {
            return this.CountryField;
        }
        set {
            this.CountryField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
    public string ContactName {
        get {
            return this.ContactNameField;
        }
        set {
            this.ContactNameField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
    public string EmailAddress {
        get {
            return this.EmailAddressField;
        }
        set {
            this.EmailAddressField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
    public string PhoneNumber {
        get {
            return this.PhoneNumberField;
        }
        set {
            this.PhoneNumberField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
    public string WebSite {
        get {
            return this.WebSiteField;
        }
        set {
            this.WebSiteField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
    public bool IsRegistered {
        get {
            return this.IsRegisteredField;
        }
        set {
            this.IsRegisteredField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraControlUnit", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraControlUnit : AuroraDataContractBase {
    
    private string NameField;
    
    private string SerialNumberField;
    
    private System.Nullable<ControlUnitType> TypeField;
    
    private string CommentsField;
    
    private LockDownStatus LockdownStatusField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string SerialNumber {
        get {
            return this.SerialNumberField;
        }
        set {
            this.SerialNumberField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public System.Nullable<ControlUnitType> Type {
        get {
            return this.TypeField;
        }
        set {
            this.TypeField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
    public string Comments {
        get {
            return this.CommentsField;
        }
        set {
            this.CommentsField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
    public LockDownStatus LockdownStatus {
        get {
            return this.LockdownStatusField;
        }
        set {
            this.LockdownStatusField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraCredential", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraCredential : AuroraDataContractBase {
    
    private string CardNumberField;
    
    private CredentialType TypeField;
    
    private System.Nullable<int> PINNumberField;
    
    private System.Nullable<bool> IsActiveField;
    
    private string DescriptionField;
    
    private bool IsBESTCompatibleField;
    
    private AuroraCredentialSiteSettings[] SettingsBySiteField;
    
    private System.Guid OwnerIDField;
    
    private string RegistrationKeyField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public string CardNumber {
        get {
            return this.CardNumberField;
        }
        set {
            this.CardNumberField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public CredentialType Type {
        get {
            return this.TypeField;
        }
        set {
            this.TypeField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
    public System.Nullable<int> PINNumber {
        get {
            return this.PINNumberField;
        }
        set {
            this.PINNumberField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
    public System.Nullable<bool> IsActive {
        get {
            return this.IsActiveField;
        }
        set {
            this.IsActiveField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
    public string Description {
        get {
            return this.DescriptionField;
        }
        set {
            this.DescriptionField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
    public bool IsBESTCompatible {
        get {
            return this.IsBESTCompatibleField;
        }
        set {
            this.IsBESTCompatibleField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
    public AuroraCredentialSiteSettings[] SettingsBySite {
        get {
            return this.SettingsBySiteField;
        }
        set {
            this.SettingsBySiteField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
    public System.Guid OwnerID {
        get {
            return this.OwnerIDField;
        }
        set {
            this.OwnerIDField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
    public string RegistrationKey {
        get {
            return this.RegistrationKeyField;
        }
        set {
            this.RegistrationKeyField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraCredentialSiteSettings", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraCredentialSiteSettings : AuroraErrorDataContractBase {
    
    private AuroraSite SiteField;
    
    private System.Nullable<bool> IsTemporaryField;
    
    private System.Nullable<System.DateTime> ValidFromField;
    
    private System.Nullable<System.DateTime> ValidToField;
    
    private AuroraGroup[] AssignedGroupsField;
    
    private System.Nullable<int> LimitedUsesField;
    
    private System.Nullable<int> OriginalLimitedUsesField;
    
    private AuroraGroup TemporaryGroupField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
    public AuroraSite Site {
        get {
            return this.SiteField;
        }
        set {
            this.SiteField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
    public System.Nullable<bool> IsTemporary {
        get {
            return this.IsTemporaryField;
        }
        set {
            this.IsTemporaryField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
    public System.Nullable<System.DateTime> ValidFrom {
        get {
            return this.ValidFromField;
        }
        set {
            this.ValidFromField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
    public System.Nullable<System.DateTime> ValidTo {
        get {
            return this.ValidToField;
        }
        set {
            this.ValidToField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
    public AuroraGroup[] AssignedGroups {
        get {
            return this.AssignedGroupsField;
        }
        set {
            this.AssignedGroupsField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
    public System.Nullable<int> LimitedUses {
        get {
            return this.LimitedUsesField;
        }
        set {
            this.LimitedUsesField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
    public System.Nullable<int> OriginalLimitedUses {
        get {
            return this.OriginalLimitedUsesField;
        }
        set {
            this.OriginalLimitedUsesField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
    public AuroraGroup TemporaryGroup {
        get {
            return this.TemporaryGroupField;
        }
        set {
            this.TemporaryGroupField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraSite", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraSite : AuroraDataContractBase {
    
    private string NameField;
    
    private string CustomUniqueIdentifierField;
    
    private string DescriptionField;
    
    private CredentialType DefaultCredentialTypeField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
    public string CustomUniqueIdentifier {
        get {
            return this.CustomUniqueIdentifierField;
        }
        set {
            this.CustomUniqueIdentifierField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
    public string Description {
        get {
            return this.DescriptionField;
        }
        set {
            this.DescriptionField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
    public CredentialType DefaultCredentialType {
        get {
            return this.DefaultCredentialTypeField;
        }
        set {
            this.DefaultCredentialTypeField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraGroup", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraGroup : AuroraDataContractBase {
    
    private bool ActiveField;
    
    private bool IsEplexField;
    
    private string NameField;
    
    private int NumberField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public bool Active {
        get {
            return this.ActiveField;
        }
        set {
            this.ActiveField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsEplex {
        get {
            return this.IsEplexField;
        }
        set {
            this.IsEplexField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public int Number {
        get {
            return this.NumberField;
        }
        set {
            this.NumberField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraDoor", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraDoor : AuroraDataContractBase {
    
    private string NameField;
    
    private int NumberField;
    
    private DoorStatus StatusField;
    
    private DoorStatusReason StatusReasonField;
    
    private DoorAlarmStatus AlarmStatusField;
    
    private DoorTroubleStatus TroubleStatusField;
    
    private System.Nullable<System.DateTime> TimedUnlockUntilField;
    
    private AuroraReader[] AssignedReadersField;
    
    private System.DateTime StatusUpdatedField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public int Number {
        get {
            return this.NumberField;
        }
        set {
            this.NumberField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public DoorStatus Status {
        get {
            return this.StatusField;
        }
        set {
            this.StatusField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public DoorStatusReason StatusReason {
        get {
            return this.StatusReasonField;
        }
        set {
            this.StatusReasonField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
    public DoorAlarmStatus AlarmStatus {
        get {
            return this.AlarmStatusField;
        }
        set {
            this.AlarmStatusField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
    public DoorTroubleStatus TroubleStatus {
        get {
            return this.TroubleStatusField;
        }
        set {
            this.TroubleStatusField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
    public System.Nullable<System.DateTime> TimedUnlockUntil {
        get {
            return this.TimedUnlockUntilField;
        }
        set {
            this.TimedUnlockUntilField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
    public AuroraReader[] AssignedReaders {
        get {
            return this.AssignedReadersField;
        }
        set {
            this.AssignedReadersField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
    public System.DateTime StatusUpdated {
        get {
            return this.StatusUpdatedField;
        }
        set {
            this.StatusUpdatedField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraReader", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraReader : AuroraDataContractBase {
    
    private string NameField;
    
    private int NumberField;
    
    private Direction DirectionField;
    
    private bool AntipassbackField;
    
    private bool RTEDoorFollowerField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public int Number {
        get {
            return this.NumberField;
        }
        set {
            this.NumberField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
    public Direction Direction {
        get {
            return this.DirectionField;
        }
        set {
            this.DirectionField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
    public bool Antipassback {
        get {
            return this.AntipassbackField;
        }
        set {
            this.AntipassbackField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
    public bool RTEDoorFollower {
        get {
            return this.RTEDoorFollowerField;
        }
        set {
            this.RTEDoorFollowerField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraDoorControlUnit", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraDoorControlUnit : AuroraDataContractBase {
    
    private string CommentsField;
    
    private string NameField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Comments {
        get {
            return this.CommentsField;
        }
        set {
            this.CommentsField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraElevatorBank", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraElevatorBank : AuroraDataContractBase {
    
    private string NameField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraElevatorControlUnit", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraElevatorControlUnit : AuroraDataContractBase {
    
    private string CommentsField;
    
    private string NameField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Comments {
        get {
            return this.CommentsField;
        }
        set {
            this.CommentsField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
}

[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DebuggerStepThrough]
[DataContract(Name="AuroraEPlexDoor", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
public partial class AuroraEPlexDoor : AuroraDataContractBase {
    
    private string NameField;
    
    private string LockModelField;
    
    private bool SyncRequiredField;
    
    private DoorStatus StatusField;
    
    private DoorStatusReason StatusReasonField;
    
    private DoorAlarmStatus AlarmStatusField;
    
    private TroubleStatus TroubleStatusField;
    
    private LockDownStatus LockDownStatusField;
    
    private bool IsWirelessField;
    
    private System.Guid ParentDoorGroupIDField;
    
    private string ParentDoorGroupNameField;
    
    private System.Nullable<System.Guid> GatewayIDField;
    
    private string GatewayNameField;
    
    private System.Nullable<System.DateTime> BatteriesLastChangedField;
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
    public string LockModel {
        get {
            return this.LockModelField;
        }
        set {
            this.LockModelField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
    public bool SyncRequired {
        get {
            return this.SyncRequiredField;
        }
        set {
            this.SyncRequiredField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
    public DoorStatus Status {
        get {
            return this.StatusField;
        }
        set {
            this.StatusField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
    public DoorStatusReason StatusReason {
        get {
            return this.StatusReasonField;
        }
        set {
            this.StatusReasonField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
    public DoorAlarmStatus AlarmStatus {
        get {
            return this.AlarmStatusField;
        }
        set {
            this.AlarmStatusField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
    public TroubleStatus TroubleStatus {
        get {
            return this.TroubleStatusField;
        }
        set {
            this.TroubleStatusField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
    public LockDownStatus LockDownStatus {
        get {
            return this.LockDownStatusField;
        }
        set {
            this.LockDownStatusField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
    public bool IsWireless {
        get {
            return this.IsWirelessField;
        }
        set {
            this.IsWirelessField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
    public System.Guid ParentDoorGroupID {
        get {
            return this.ParentDoorGroupIDField;
        }
        set {
            this.ParentDoorGroupIDField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
    public string ParentDoorGroupName {
        get {
            return this.ParentDoorGroupNameField;
        }
        set {
            this.ParentDoorGroupNameField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
    public System.Nullable<System.Guid> GatewayID {
        get {
            return this.GatewayIDField;
        }
        set {
            this.GatewayIDField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
    public string GatewayName {
        get {
            return this.GatewayNameField;
        }
        set {
            this.GatewayNameField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
    public System.Nullable<System.DateTime> BatteriesLastChanged {
        get {
            return this.BatteriesLastChangedField;
        }
        set {
            this.BatteriesLastChangedField = value;
        }
    }
}
