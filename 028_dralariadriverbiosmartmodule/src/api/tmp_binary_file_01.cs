#pragma warning disable
namespace dralaria.driver.biosmart.module.api
{
    using System.Threading.Tasks;

    /// <summary>All objects implemented this interface, which creates api to specific controller</summary>
    public interface ISmarthubApi : System.IDisposable
    {
        /// <summary>Initially process before using connection</summary>
        System.Threading.Tasks.ValueTask<(bool, string)> Login(ConnectionInfo connectionInfo, System.Threading.CancellationToken token);

        /// <summary>Synchronise devices from controller</summary>
        System.Collections.Generic.IAsyncEnumerable<(bool ok, long deviceSerial)> SyncDeviceTree(System.Collections.Generic.List<long> serialList, System.Threading.CancellationToken token);

        /// <summary>Start poll events from controller</summary>
        System.Collections.Generic.IAsyncEnumerable<object> Poll(System.Threading.CancellationToken token);
        System.Collections.Generic.IAsyncEnumerable<(Dev_grpcDeviceInfo deviceInfo, System.Collections.Generic.Dictionary<string, object> settings)> GetConfiguration(bool needSearch, System.Threading.CancellationToken token);

        /// <summary>Api to perform controller actions</summary>
        System.Threading.Tasks.ValueTask<(bool ok, string error)> PerformAction(string action, long deviceSerial, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<System.Collections.Generic.Dictionary<string, object>> GetSettings(long deviceSerial, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> SetSettings(Dev_grpcSettingsRequest settings, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> UpdateRelayActions(Dev_grpcRelayAction relayParams, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> AddEmployee(Dev_grpcAddEmployeeRequest employee, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> RemoveEmployee(long employeeId, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> BlockEmployee(long employeeId, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> UnblockEmployee(long employeeId, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> AddSchedule(Dev_grpcSchedule timeZone, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<(bool ok, string error)> RemoveSchedule(long timeZoneId, System.Threading.CancellationToken token);
        System.Collections.Generic.ICollection<long> GetSerialsLinkedDevices();
        System.Threading.Tasks.ValueTask<(long usersCount, long biometricsCount)> GetUsersInfo(System.Threading.CancellationToken token);
        System.Collections.Generic.IAsyncEnumerable<Dev_grpcEventData> Poll_old(System.Threading.CancellationToken token);
    }
}
namespace dralaria.driver.biosmart.module.consts
{
    using dralaria.primitives;

    public static class BiosmartActions
    {
        internal const string SET_TIME = "SET_TIME";
        internal const string INITIALIZE = "INITIALIZE";
        internal const string RESET = "RESET";
        internal const string BEGIN_READ_CARD = "BEGIN_READ_CARD";
        internal const string END_READ_CARD = "END_READ_CARD";
    }
    public static class BiosmartEvents
    {
        internal const string SYS_MSG = "EVENT_SYS_MSG";
        internal const string ERROR = "EVENT_ERROR";
        internal const string CMD_SENT = "EVENT_CMD_SENT";
        internal const string UNHANDLED_EVENT = "EVENT_UNHANDLED_EVENT";
        internal const string CFG_READ_DONE = "EVENT_CFG_READ_DONE";
        internal const string CFG_READ_FAILED = "EVENT_CFG_READ_FLD";
        internal const string DEVICE_NOT_LINKED = "EVENT_DEVICE_NOT_LINKED";
        internal const string ACTION_COMPLETED = "EVENT_ACTION_COMPLETED";
        internal const string ACTION_FAILED = "EVENT_ACTION_FAILED";
        internal const string CONNECTED = "EVENT_CONNECTED";
        internal const string DISCONNECTED = "EVENT_DISCONNECTED";
        internal const string ACCESS_IN = "EVENT_ACCESS_IN";
        internal const string ACCESS_OUT = "EVENT_ACCESS_OUT";
        internal const string EVENT_0023 = "EVENT_0023";
        internal const string EVENT_0024 = "EVENT_0024";
        internal const string EVENT_0039 = "EVENT_0039";
        internal const string EVENT_0040 = "EVENT_0040";
        internal const string EVENT_0057 = "EVENT_0057";
        internal const string EVENT_0058 = "EVENT_0058";
        internal const string EVENT_0064 = "EVENT_0064";
        internal const string EVENT_0065 = "EVENT_0065";
        internal const string EVENT_0071 = "EVENT_0071";
        internal const string EVENT_0072 = "EVENT_0072";
        internal const string EVENT_0087 = "EVENT_0087";
        internal const string EVENT_0088 = "EVENT_0088";
        internal const string EVENT_0103 = "EVENT_0103";
        internal const string EVENT_0104 = "EVENT_0104";
        internal const string EVENT_0106 = "EVENT_0106";
        internal const string EVENT_0107 = "EVENT_0107";
        internal const string EVENT_0108 = "EVENT_0108";
        internal const string EVENT_0109 = "EVENT_0109";
        internal const string EVENT_0110 = "EVENT_0110";
        internal const string EVENT_0112 = "EVENT_0112";
        internal const string EVENT_0151 = "EVENT_0151";
        internal const string EVENT_0152 = "EVENT_0152";
        internal const string EVENT_0153 = "EVENT_0153";
        internal const string EVENT_0154 = "EVENT_0154";
        internal const string EVENT_0240 = "EVENT_0240";
        internal const string EVENT_0241 = "EVENT_0241";
        internal const string UnknownError = "msg_unknown_error";

    }
    public static class BiosmartParams
    {
        internal const string SH_IP = "param_sh_ip";
        internal const string SH_PORT = "param_sh_port";
        internal const string SH_LOGIN = "param_sh_login";
        internal const string SH_PASSWORD = "param_sh_password";
        internal const string SH_NEED_SEARCH = "param_sh_need_search";
        internal const string SH_SAVE_IMAGES = "param_sh_save_images";
        internal const string SH_QUALITY = "param_sh_quality";
        internal const string SH_ANTISPOOFING = "param_sh_antispoofing_enable";
        internal const string SH_DELAY_SUCCESS = "param_sh_delay_success";
        internal const string SH_DELAY_FAILED = "param_sh_delay_failed";
        internal const string PJ_IP = "param_pj_ip";
        internal const string PJ_SERIAL = "param_pj_serial";
        internal const string PJ_FIRMWARE = "param_pj_firmware";
        internal const string PJ_ACCESS_MODE = "param_pj_access_mode";
        internal const string PJ_DIRECTION = "param_pj_direction";
        internal const string PJ_TEMP_ENABLE = "param_pj_temp_enable";
        internal const string PJ_TEMP_MIN = "param_pj_temp_min";
        internal const string PJ_TEMP_MAX = "param_pj_temp_max";
        internal const string PJ_TEMP_COMPENSATION = "param_pj_temp_compensation";
        internal const string PJ_MEASURE_TRY_COUNT = "param_pj_measure_try_count";
        internal const string PJ_ACCESS_ON_FAIL = "param_pj_access_on_fail";
        internal const string PJ_OPEN_TIME = "param_pj_open_time";
        internal const string PJ_WAIT_PASS = "param_pj_wait_pass";
    }
    public static class BiosmartStates
    {
        internal const string DISCONNECTED = "DISCONNECTED";
        internal const string CONNECTED = "CONNECTED";
        internal const string NOT_ATTACHED = "NOT_ATTACHED";
    }
    internal static class BiosmartTypes
    {
        internal const string SMARTHUB = "AX_BIOSMART_SMARTHUB";
        internal const string PALMJET = "AX_BIOSMART_PALMJET";
    }
}
namespace dralaria.driver.biosmart.module.service
{
    using dralaria.boilerplate.data.model;
    using System.Threading.Tasks;

    public interface IBiosmartRepository : System.IDisposable
    {
        System.Threading.Tasks.ValueTask<BiosmartPerson> GetPerson(string uid, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask<BiosmartPerson> GetPerson(int id, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask UpdatePerson(Person person, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask DeletePerson(int id, System.Threading.CancellationToken token);
        System.Threading.Tasks.ValueTask DeleteAllPersons(System.Threading.CancellationToken token);
    }
}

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
