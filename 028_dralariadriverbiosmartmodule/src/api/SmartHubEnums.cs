#pragma warning disable
#region Generated Types

#nullable enable

namespace dralaria.driver.biosmart.module.api
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum IOEventOut
    {

        [System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"RedLed")]
        RedLed = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"GreenLed")]
        GreenLed = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"BlueLed")]
        BlueLed = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"Beeper")]
        Beeper = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"LogicOut")]
        LogicOut = 5,
    }

}

namespace dralaria.driver.biosmart.module.api
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum SubscribeRequestSubscriptions
    {

        [System.Runtime.Serialization.EnumMember(Value = @"SendSettings")]
        SendSettings = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"UpdateSettings")]
        UpdateSettings = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"NotifyAccessUpdates")]
        NotifyAccessUpdates = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"Initialization")]
        Initialization = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"ResetSettings")]
        ResetSettings = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"UpdateFirmware")]
        UpdateFirmware = 5,
    }

}

namespace dralaria.driver.biosmart.module.api
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum UpdateFirmwareStatusResponseFirmwareUpdateStatus
    {

        [System.Runtime.Serialization.EnumMember(Value = @"FirmwareUpdate_None")]
        FirmwareUpdate_None = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"FirmwareUpdate_Started")]
        FirmwareUpdate_Started = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"FirmwareUpdate_Process")]
        FirmwareUpdate_Process = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"FirmwareUpdate_Finished")]
        FirmwareUpdate_Finished = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"FirmwareUpdate_Failed")]
        FirmwareUpdate_Failed = 4,
    }

}

#endregion

#pragma warning restore  111
