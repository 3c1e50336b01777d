using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace dralaria.driver.aurora.module.domain
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ControlUnitActions", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
    public enum ControlUnitActions
    {

        [EnumMember]
        LockAll = 0,

        [EnumMember]
        UnlockAll = 1,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ControlUnitType", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
    public enum ControlUnitType
    {

        [EnumMember]
        Unknown = 0,

        [EnumMember]
        DoorControlUnit = 1,

        [EnumMember]
        ElevatorControlUnit = 2,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CredentialType", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
    public enum CredentialType
    {

        [EnumMember]
        Unknown = -999,

        [EnumMember]
        Keyscan = 0,

        [EnumMember]
        Corporate1000 = 1,

        [EnumMember]
        LargeCardDecimal = 2,

        [EnumMember]
        LargeCardHex = 3,

        [EnumMember]
        Standard26 = 4,

        [EnumMember]
        H10304 = 5,

        [EnumMember]
        OEM20Bit = 6,

        [EnumMember]
        OEM24Bit = 7,

        [EnumMember]
        KabaIntegratedCredential17Byte = 8,

        [EnumMember]
        Corporate100048 = 9,

        [EnumMember]
        H10302 = 10,

        [EnumMember]
        KabaUID = 11,

        [EnumMember]
        MobileBLE = 12,

        [EnumMember]
        BEST = 14,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DeviceNetworkStatus", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
    public enum DeviceNetworkStatus
    {

        [EnumMember]
        Online = 0,

        [EnumMember]
        Offline = 1,

        [EnumMember]
        CommissioningPending = 2,

        [EnumMember]
        Unknown = 3,

        [EnumMember]
        NotRegistered = 4,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Direction", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
    public enum Direction
    {

        [EnumMember]
        In = 0,

        [EnumMember]
        Out = 1,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DoorActions", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
    public enum DoorActions
    {

        [EnumMember]
        Lock = 0,

        [EnumMember]
        Unlock = 1,

        [EnumMember]
        Pulse = 2,

        [EnumMember]
        TimedUnlock = 3,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DoorAlarmStatus", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
    public enum DoorAlarmStatus
    {

        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Alarm = 2,

        [EnumMember]
        Warning = 3,

        [EnumMember]
        Normal = 4,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DoorStatus", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
    public enum DoorStatus
    {

        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Locked = 1,

        [EnumMember]
        Unlocked = 2,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DoorStatusReason", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
    public enum DoorStatusReason
    {

        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Manual = 2,

        [EnumMember]
        Auto = 3,

        [EnumMember]
        Timed = 4,

        [EnumMember]
        Normal = 5,

        [EnumMember]
        Pulse = 6,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DoorTroubleStatus", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
    public enum DoorTroubleStatus
    {

        [EnumMember]
        Normal = 0,

        [EnumMember]
        Short = 1,

        [EnumMember]
        Open = 2,

        [EnumMember]
        DoorRelayOn = 3,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EPlexPersonTypes", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
    public enum EPlexPersonTypes
    {

        [EnumMember]
        NotUsed = -1,

        [EnumMember]
        Manager = 0,

        [EnumMember]
        Guest = 2,

        [EnumMember]
        MUnit = 4,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EPlexScheduleMode", Namespace = "http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enums")]
    public enum EPlexScheduleMode
    {

        [EnumMember]
        CardOnly = 0,

        [EnumMember]
        CardAndKeypad = 1,

        [EnumMember]
        PINOnly = 2,
    }
}
