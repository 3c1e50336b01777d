using System.Runtime.Serialization;

namespace dralaria.driver.aurora.module.domain
{
    /// <summary>
    /// Aurora License Type
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseType", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enum" +
        "s")]
    public enum LicenseType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Basic = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SDK = 4,
    }

    /// <summary>
    /// Aurora locked down status
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LockDownStatus", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enum" +
        "s")]
    public enum LockDownStatus : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSupported = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LockedDown = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotLockedDown = 3,
    }

    /// <summary>
    /// Aurora passage mode
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PassageMode", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enum" +
        "s")]
    public enum PassageMode : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Auto = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirstAuthorizedPassage = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManualKeypad = 3,
    }

    /// <summary>
    /// Aurora types of schedules
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScheduleTypes", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enum" +
        "s")]
    public enum ScheduleTypes : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeyscanSchedule = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EPlexSchedule = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BESTSchedule = 2,
    }

    /// <summary>
    /// Aurora list of transaction IDs
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionType", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enum" +
        "s")]
    public enum TransactionType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessGranted = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDenied = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlarmCleared = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlarmTripped = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlarmDuress = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuxiliaryOutputOnManual = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuxiliaryOutputOffManual = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CodeExpired = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoorClosed = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoorHeldOpen = 10,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoorLockedManual = 11,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoorUnlockedManual = 12,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidCode = 13,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TroubleOpen = 14,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TroubleShort = 15,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoorLockedAuto = 16,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoorUnlockedAuto = 17,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuxiliaryOutputOffAuto = 18,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuxiliaryOutputOnAuto = 19,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimedUnlockOn = 22,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimedUnlockOff = 23,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessGrantedwithIOUnsecured = 24,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessGrantedwithIOSecured = 25,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDeniedCardNotInACU = 26,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDeniedTimeZoneViolation = 27,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDeniedDoorViolation = 28,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDeniedCardArchived = 29,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDeniedAntipassback = 30,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeZoneOn = 31,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeZoneOff = 32,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeZoneOnFPI = 33,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PanelClearMemory = 34,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PanelReset = 35,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TransactionBufferOverflow = 36,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDeniedPINNotInACU = 37,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDeniedPINCardOnlyMode = 38,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidCardKeypadCode = 39,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CardandPINDoNotMatch = 40,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TempCardActivated = 41,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TempCardDeactivated = 42,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeZoneWaitingForFPI = 43,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuxiliaryInputDisarmedManual = 44,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuxiliaryInputArmedManual = 45,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RTEDoorOpen = 46,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoorContact = 47,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeZoneOnManual = 48,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeZoneOffManual = 49,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SupervisedInputDisarmedManual = 50,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SupervisedInputArmedManual = 51,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuxiliaryInputDisarmedAuto = 52,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuxiliaryInputArmedAuto = 53,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SupervisedInputDisarmedAuto = 54,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SupervisedInputArmedAuto = 55,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FloorSecuredAuto = 56,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FloorUnsecuredAuto = 57,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FloorSecuredManual = 58,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FloorUnsecuredManual = 59,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Present3TriggeredByCard = 60,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessGrantedwithAntipassbackViolation = 61,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACUMasterCommsFailure = 62,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FireAlarm = 63,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Priority2Alarm = 64,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SupervisoryAlarm = 65,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Trouble = 66,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UtilityStatus = 67,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlState = 68,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisableState = 69,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HolidayActivated = 70,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HolidayDeactivated = 71,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeZoneTriggeredByAuxiliaryInput = 72,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACUMasterCommsRestore = 73,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ECM_GCMTrouble = 74,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ECM_GCMMessageTrouble = 75,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReaderCommunicationFailure = 76,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReaderTamperAlarm = 77,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReaderRestored = 78,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessGrantedDualCustody = 79,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessGrantedDualCustodyWaiting = 80,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDeniedDualCustodyMismatch = 81,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDeniedDualCustodyTimeout = 82,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDeniedDualCustodyInvalid = 83,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IOCommCardRestore = 91,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IOCommCardFailure = 92,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutoCharge = 93,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommsRestored = 97,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnitMarkedInactive = 98,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommsFailure = 99,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCZoneAlarm = 100,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCZoneAlarmRestored = 101,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCZoneTamper = 102,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCZoneTamperRestored = 103,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCZoneFault = 104,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCZoneFaultRestored = 105,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCZoneOpen = 106,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCZoneRestored = 107,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCDuressAlarm = 108,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCFireKeyAlarm = 109,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCFireKeyAlarmRestored = 110,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCAuxiliaryKeyAlarm = 111,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCAuxiliaryKeyAlarmRestored = 112,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCPanicKeyAlarm = 113,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCPanicKeyAlarmRestored = 114,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCPartitionReady = 115,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCPartitionNotReady = 116,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCPartitionArmed = 117,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCPartitionInReadyToForceArm = 118,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCPartitionInAlarm = 119,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCPartitionDisarmed = 120,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCFailedToArm = 121,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCPanelBatteryTrouble = 122,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCPanelBatteryTroubleRestored = 123,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCPanelACTrouble = 124,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCPanelACTroubleRestored = 125,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCSystemBellTrouble = 126,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCSystemBellTroubleRestored = 127,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCTLMLine1Trouble = 128,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCTLMLine1TroubleRestored = 129,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCTLMLine2Trouble = 130,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCTLMLine2TroubleRestored = 131,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCFTCTrouble = 132,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCGeneralDeviceLowBattery = 133,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCGeneralDeviceLowBatteryRestored = 134,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCWirelessKeyLowBattery = 135,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCWirelessKeyLowBatteryRestored = 136,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCHandheldKeypadLowBatteryTrouble = 137,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCHandheldKeypadLowBatteryTroubleRestored = 138,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCGeneralSystemTamper = 139,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCGeneralSystemTamperRestored = 140,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCHomeAutomationTrouble = 141,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCHomeAutomationTroubleRestored = 142,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCTroubleStatusLEDOn = 143,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCTroubleStatusLEDOff = 144,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCFireTroubleAlarm = 145,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCFireTroubleAlarmRestored = 146,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCZoneBypass = 147,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCZoneUnbypass = 148,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EarlyPowerFailureAlarmCleared = 149,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EarlyPowerFailureAlarmTripped = 150,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACUCoverOK = 151,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACUCoverFAILED = 152,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACUTamperAlarmCleared = 153,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ACUTamperAlarmTripped = 154,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RTC_SRAMBatteryOK = 155,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RTC_SRAMBatteryFAILED = 156,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDeniedCardInactive = 158,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PowerFail = 159,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReaderPowerFailBatteryFault = 160,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PIMTamperTripped = 161,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PIMTamperCleared = 162,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReaderTamperCleared = 163,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PIMCommsFail = 164,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PIMCommsRestored = 165,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BatteryLowCritical = 166,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BatteryOK = 167,
    }

    /// <summary>
    /// Aurora list of trouble statuses
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TroubleStatus", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enum" +
        "s")]
    public enum TroubleStatus : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Short = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Open = 2,
    }

    /// <summary>
    /// Aurora Update credential site setting behaviour
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateCredentialSiteSettingsBehaviour", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service.Aurora_Web_Service_Enum" +
        "s")]
    public enum UpdateCredentialSiteSettingsBehaviour : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Merge = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Overwrite = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoNothing = 2,
    }
}
