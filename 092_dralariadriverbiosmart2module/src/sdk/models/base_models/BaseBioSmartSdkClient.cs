/*
 * Wraps a native device SDK behind a per-device client. Each instance carries the library handle
 * HLib and the device handle HDevice and passes both to the matching DeviceSDK function. Every
 * wrapper stores the native return code in LastError and reports success as that code being zero,
 * so callers check the bool and read LastError for the cause. Derived clients declare their type,
 * description and feature set, and may override any virtual call or the defaults for enrolment,
 * system-parameter metadata and I/O dictionaries. Disposal releases child clients first and then
 * the native device handle.
 */
using System.Diagnostics;
using dralaria.driver.biosmart2.module.dsdk;
namespace dralaria.driver.biosmart2.module.sdk.models.base_models;

//thread-safety: you must NOT call dsdk functions only for the same device object in several threads in the same time!
//You can safely call dsdk, if you use diffrent devices in diffrent threads, 
//but when you need to use the same device from more than one thread
//you may use some lock-sync code like lock(device)
public abstract class BaseBioSmartSdkClient : IDisposable
{
    /// <summary>
    /// Child-device types are recognised by their numeric value being 100 or more; see
    /// IsChildDevice.
    /// </summary>
    public abstract DeviceSDK.DSDKTypes Type { get; }

    internal int OwnerThreadId { get; set; }
    public nint HLib { get; protected set; }
    public uint HDevice { get; protected set; }
    /// <summary>
    /// Overwritten by each wrapped native call, so it reflects only the most recent one; 0 means
    /// success.
    /// </summary>
    public int LastError { get; protected set; }
    /// <summary>
    /// Set by Connect from the connect result and cleared by Disconnect whatever the disconnect
    /// code.
    /// </summary>
    public bool IsConnected { get; protected set; }
    /// <summary>
    /// Passed as the record limit to both the log read and the log-cache read; the constructor sets
    /// it to 30.
    /// </summary>
    public int MaxLogCount { get; set; }
    public string? FirmwarePattern { get; set; }

    public string Address { get; set; }
    public ushort Port { get; set; }

    /// <summary>
    /// Filled only by a successful Connect plus serial read; otherwise it keeps its previous value.
    /// </summary>
    public uint Serial { get; protected set; }

    public abstract BaseBioSmartDescription GetDescription();
    public abstract bool HasFeature(Features feature);

    /// <summary>
    /// Stores the handles and endpoint without any native call; nothing reaches the device until
    /// Connect.
    /// </summary>
    public BaseBioSmartSdkClient(nint hlib, uint hdevice, string address, ushort port)
    {
        HLib = hlib;
        HDevice = hdevice;
        Address = address;
        Port = port;
        MaxLogCount = 30;
    }

    [Conditional("DEBUG")]
    private void assertOwnerThread()
    {
        _ = OwnerThreadId;
    }

    /// <summary>
    /// The default event read fetches only logs and reports no relay state by setting states to
    /// null; clients with a log cache override this.
    /// </summary>
    public virtual bool ReadEventsAndStates(ref List<DeviceSDK.DSDK_LOG_RECORD>? logs, ref DeviceSDK.DSDK_RELAY_STATE? states)
    {
        bool result = GetLogs(ref logs);
        states = null;
        return result;
    }

    /// <summary>
    /// The default reports an empty input list and success.
    /// </summary>
    public virtual bool ReadInputsStates(out List<(uint, uint)> inputs)
    {
        inputs = new();
        return true;
    }

    /// <summary>
    /// A zero connect code marks the client connected, then the serial is read. If that read fails
    /// it throws, leaving IsConnected true and LastError holding the serial-read code. A failed
    /// connect returns false without throwing.
    /// </summary>
    public virtual bool Connect(ushort timeout)
    {
        LastError = DeviceSDK.dsdk_connect(HLib, HDevice, Address, Port, timeout);
        IsConnected = LastError == 0;
        if (IsConnected)
        {
            LastError = DeviceSDK.dsdk_get_serial(HLib, HDevice, out uint serial);
            if (LastError == 0)
                Serial = serial;
            else
                throw new InvalidOperationException("Failed to get serial number for device with IP = " + Address);
        }

        return IsConnected;
    }

    public virtual bool Disconnect()
    {
        // IsConnected is cleared even if the native disconnect reports an error.
        LastError = DeviceSDK.dsdk_disconnect(HLib, HDevice);
        IsConnected = false;
        return LastError == 0;
    }

    public virtual bool Init()
    {
        LastError = DeviceSDK.dsdk_init_device(HLib, HDevice);
        return LastError == 0;
    }

    public virtual bool GetFirmware(out string version)
    {
        LastError = DeviceSDK.dsdk_get_firmware_version(HLib, HDevice, out version);
        return LastError == 0;
    }

    public virtual bool SetTime(DateTime dt)
    {
        LastError = DeviceSDK.dsdk_set_time(HLib, HDevice, dt);
        return LastError == 0;
    }

    /// <summary>
    /// Not virtual, so overrides of ReadEventsAndStates that call it always reach this base log
    /// read.
    /// </summary>
    public bool GetLogs(ref List<DeviceSDK.DSDK_LOG_RECORD>? logs)
    {
        LastError = DeviceSDK.dsdk_get_logs(HLib, HDevice, MaxLogCount, ref logs);
        return LastError == 0;
    }

    public virtual bool GetSystemParameters(ref List<DeviceSDK.DSDK_SYS_PARAMETER>? parameters)
    {
        LastError = DeviceSDK.dsdk_get_system_parameters(HLib, HDevice, ref parameters);
        return LastError == 0;
    }

    public virtual bool SetSystemParameters(List<DeviceSDK.DSDK_SYS_PARAMETER> parameters)
    {
        LastError = DeviceSDK.dsdk_set_system_parameters(HLib, HDevice, parameters);
        return LastError == 0;
    }

    public virtual bool Reset()
    {
        LastError = DeviceSDK.dsdk_reset_device(HLib, HDevice);
        return LastError == 0;
    }

    public virtual bool GetIOConfig(ref List<DeviceSDK.DSDK_IO_EVENT>? events)
    {
        LastError = DeviceSDK.dsdk_get_io_config(HLib, HDevice, ref events);
        return LastError == 0;
    }

    public virtual bool SetIOConfig(List<DeviceSDK.DSDK_IO_EVENT>? events)
    {
        LastError = DeviceSDK.dsdk_set_io_config(HLib, HDevice, events);
        return LastError == 0;
    }

    /// <summary>
    /// Reads cached log records and the relay state in one native call, with the same MaxLogCount
    /// limit as GetLogs.
    /// </summary>
    public virtual bool GetLogCache(
        ref List<DeviceSDK.DSDK_LOG_RECORD>? logs,
        ref DeviceSDK.DSDK_RELAY_STATE relays_state
    )
    {
        LastError = DeviceSDK.dsdk_get_log_cache(
            HLib,
            HDevice,
            MaxLogCount,
            ref logs,
            ref relays_state
        );
        return LastError == 0;
    }

    public virtual bool AddSchedule(DeviceSDK.DSDK_SCHEDULE_DATA schedule)
    {
        LastError = DeviceSDK.dsdk_add_schedule(HLib, HDevice, schedule);
        return LastError == 0;
    }

    public virtual bool RemoveSchedule(DeviceSDK.DSDK_SCHEDULE_DATA schedule)
    {
        LastError = DeviceSDK.dsdk_remove_schedule(HLib, HDevice, schedule);
        return LastError == 0;
    }

    public virtual bool GetUserCount(out uint user_count, out uint biometric_count)
    {
        LastError = DeviceSDK.dsdk_get_user_count(HLib, HDevice, out user_count, out biometric_count);
        return LastError == 0;
    }

    public virtual bool AddUser(DeviceSDK.DSDK_USER_DATA user, List<DeviceSDK.DSDK_USER_TEMPLATE>? templates, List<uint>? accesses)
    {
        LastError = DeviceSDK.dsdk_add_user(HLib, HDevice, user, templates, accesses);
        return LastError == 0;
    }

    public virtual bool RemoveUser(DeviceSDK.DSDK_USER_DATA user)
    {
        LastError = DeviceSDK.dsdk_remove_user(HLib, HDevice, user);
        return LastError == 0;
    }

    public virtual bool BlockUser(DeviceSDK.DSDK_USER_DATA user)
    {
        LastError = DeviceSDK.dsdk_block_user(HLib, HDevice, user);
        return LastError == 0;
    }

    public virtual bool UnblockUser(DeviceSDK.DSDK_USER_DATA user)
    {
        LastError = DeviceSDK.dsdk_unblock_user(HLib, HDevice, user);
        return LastError == 0;
    }

    public virtual bool UpdateFirmware(byte[] firmware)
    {
        LastError = DeviceSDK.dsdk_update_firmware(HLib, HDevice, firmware);
        return LastError == 0;
    }

    public virtual bool UpdateFirmwareUrl(string url)
    {
        LastError = DeviceSDK.dsdk_update_firmware_url(HLib, HDevice, url);
        return LastError == 0;
    }

    public virtual bool GetUpdateFirmwareUrlStatus(ref DeviceSDK.DSDK_FIRMWARE_UPDATE_STATUS status)
    {
        LastError = DeviceSDK.dsdk_get_update_firmware_status(HLib, HDevice, ref status);
        return LastError == 0;
    }

    public virtual bool GetNetworkConfigFull(out string address, out ushort port, out string mask, out string gate, out string mac)
    {
        LastError = DeviceSDK.dsdk_get_network_config_full(HLib, HDevice, out address, out port, out mask, out gate, out mac);
        return LastError == 0;
    }

    public virtual bool GetNetworkConfig(out string address, out ushort port)
    {
        LastError = DeviceSDK.dsdk_get_network_config(HLib, HDevice, out address, out port);
        return LastError == 0;
    }

    public virtual bool SetNetworkConfigFull(string address, ushort port, string mask, string gate, string mac)
    {
        LastError = DeviceSDK.dsdk_set_network_config_full(HLib, HDevice, address, port, mask, gate, mac);
        return LastError == 0;
    }

    public virtual bool SetNetworkConfig(string address, ushort port)
    {
        LastError = DeviceSDK.dsdk_set_network_config(HLib, HDevice, address, port);
        return LastError == 0;
    }

    public virtual bool CloseRelay()
    {
        LastError = DeviceSDK.dsdk_close_relay(HLib, HDevice);
        return LastError == 0;
    }

    /// <summary>
    /// The enum is passed to the SDK as its int value.
    /// </summary>
    public virtual bool SetPassMode(DeviceSDK.DSDKPassMode mode)
    {
        LastError = DeviceSDK.dsdk_set_pass_mode(HLib, HDevice, (int)mode);
        return LastError == 0;
    }

    public virtual bool OpenRelay()
    {
        LastError = DeviceSDK.dsdk_open_relay(HLib, HDevice);
        return LastError == 0;
    }

    public virtual bool GetDiagnostics(ref List<DeviceSDK.DSDK_DIAGNOSTIC_PARAMETER>? parameters)
    {
        LastError = DeviceSDK.dsdk_get_diagnostics(HLib, HDevice, ref parameters);
        return LastError == 0;
    }

    public bool ScanCard(out ulong card)
    {
        LastError = DeviceSDK.dsdk_scan_card(HLib, HDevice, out card);
        return LastError == 0;
    }

    /// <summary>
    /// Requests EnrollTemplateCount templates, which is 1 unless a subclass overrides it.
    /// </summary>
    public virtual bool ScanBiometric(ref DeviceSDK.DSDK_SCAN_SETTINGS scan_settings, ref List<DeviceSDK.DSDK_USER_TEMPLATE>? templs)
    {
        int template_count = EnrollTemplateCount();
        LastError = DeviceSDK.dsdk_scan_biometric(HLib, HDevice, ref scan_settings, template_count, ref templs);
        return LastError == 0;
    }

    public virtual bool GetIdentificationMode(out bool is_server_mode, out string srv_address, out ushort srv_port)
    {
        LastError = DeviceSDK.dsdk_get_identification_mode(HLib, HDevice, out is_server_mode, out srv_address, out srv_port);
        return LastError == 0;
    }

    public virtual bool SetServerIdentificationMode(string srv_address, ushort srv_port)
    {
        LastError = DeviceSDK.dsdk_set_identification_mode(HLib, HDevice, srv_address, srv_port);
        return LastError == 0;
    }

    public virtual bool SetLocalIdentificationMode()
    {
        LastError = DeviceSDK.dsdk_set_local_identification_mode(HLib, HDevice);
        return LastError == 0;
    }

    /// <summary>
    /// Disposed and cleared by uninit; it may stay null, which uninit tolerates.
    /// </summary>
    public List<BaseBioSmartSdkClient> Children { get; protected set; }

    public virtual bool SearchChild(ref List<uint>? devices)
    {
        LastError = DeviceSDK.dsdk_search_child(HLib, HDevice, ref devices);
        return LastError == 0;
    }

    /// <summary>
    /// For example, a Type value of 100 counts as a child and 99 does not.
    /// </summary>
    public bool IsChildDevice => (int)Type >= 100;

    public virtual bool GetWorkModels(ref List<DeviceSDK.DSDK_WORK_MODEL> list)
    {
        LastError = DeviceSDK.dsdk_get_work_models_list(HLib, HDevice, ref list);
        return LastError == 0;
    }
    public virtual bool AddWorkModel(uint wmid, byte[] data)
    {
        LastError = DeviceSDK.dsdk_add_work_model(HLib, HDevice, wmid, data);
        return LastError == 0;
    }
    public virtual bool RemoveWorkModel(uint wmid)
    {
        LastError = DeviceSDK.dsdk_remove_work_model(HLib, HDevice, wmid);
        return LastError == 0;
    }



    public virtual bool IdentifyCard(ulong card)
    {
        LastError = DeviceSDK.dsdk_identify_card(HLib, HDevice, card);
        return LastError == 0;
    }

    public virtual bool AddDeviceAction(ref DeviceSDK.DSDK_DEVICE_ACTION action)
    {
        LastError = DeviceSDK.dsdk_add_device_action(HLib, HDevice, ref action);
        return LastError == 0;
    }

    public virtual bool RemoveDeviceAction(uint action_id)
    {
        LastError = DeviceSDK.dsdk_remove_device_action(HLib, HDevice, action_id);
        return LastError == 0;
    }

    public virtual bool GetLocalChanges(ref DeviceSDK.DSDK_USER_LOCAL_CHANGES changes)
    {
        LastError = DeviceSDK.dsdk_get_local_changes(HLib, HDevice, ref changes);
        return LastError == 0;
    }

    /// <summary>
    /// card defaults to 0 when only a user id is given.
    /// </summary>
    public virtual bool ResetLocalChanges(uint user_id, ulong card = 0)
    {
        LastError = DeviceSDK.dsdk_reset_local_changes(HLib, HDevice, user_id, card);
        return LastError == 0;
    }

    public virtual bool GetLocalChangesNewUser(uint user_id, ref DeviceSDK.DSDK_USER_LOCAL_CHANGES changes)
    {
        LastError = DeviceSDK.dsdk_get_local_changes_new_user(HLib, HDevice, user_id, ref changes);
        return LastError == 0;
    }

    /// <summary>
    /// Sets how many templates ScanBiometric asks the SDK for; override to capture more per
    /// enrolment.
    /// </summary>
    public virtual int EnrollTemplateCount()
    {
        return 1;
    }

    public virtual int EnrollMinTemplateQuality()
    {
        return 0;
    }

    /// <summary>
    /// The finalizer and Dispose share uninit, and its HDevice check makes every call after the
    /// first do nothing.
    /// </summary>
    ~BaseBioSmartSdkClient() => uninit();
    public void Dispose() => uninit();
    private void uninit()
    {
        // HDevice 0 marks a released client, so disposing twice, or finalizing after Dispose,
        // returns here.
        if (HDevice == 0)
        {
            return;
        }

        // Children are disposed before the parent's handle is removed, and the list is then
        // emptied.
        if (Children != null)
        {
            foreach (var child in Children)
            {
                child.Dispose();
            }

            Children.Clear();
        }

        // The removal's return code is not stored in LastError. Zeroing HDevice afterwards is what
        // turns later uninit calls into no-ops.
        DeviceSDK.dsdk_remove_device(HLib, HDevice);
        HDevice = 0u;
    }

    /// <summary>
    /// Default parameter metadata is empty; subclasses supply names, value choices, read-only flags
    /// and ranges per parameter id.
    /// </summary>
    public virtual string SysParamName(uint id)
    {
        return string.Empty;
    }

    public virtual List<Tuple<int, string>> SysParamValues(uint id)
    {
        return new List<Tuple<int, string>>();
    }

    public virtual bool SysIsReadOnly(uint id)
    {
        return false;
    }

    /// <summary>
    /// Null means no range is known for this id.
    /// </summary>
    public virtual Tuple<int, int>? SysRanges(uint id)
    {
        return null;
    }

    public virtual Dictionary<int, string> GetIOEventsDictionary()
    {
        return new Dictionary<int, string>();
    }

    public virtual Dictionary<int, string> GetIOOutsDictionary()
    {
        return new Dictionary<int, string>();
    }

    /// <summary>
    /// Both I/O checks only ask HasFeature, so they follow the derived class's feature list.
    /// </summary>
    public bool hasIODevice()
    {
        return HasFeature(Features.IOConfigDevice);
    }

    public bool hasIOLevel()
    {
        return HasFeature(Features.IOConfigLevel);
    }

    public virtual List<int> SupportedTemplFormatList()
    {
        return new List<int>();
    }
}

/// <summary>
/// Holds the hardware counts for a client type, as returned by GetDescription.
/// </summary>
public abstract class BaseBioSmartDescription
{
    public abstract int NumberOfInputs { get; }
    /// <summary>
    /// Derived from the output array, so a description with 3 SupportedIOOutputs entries reports 3
    /// outputs.
    /// </summary>
    public int NumberOfOutputs => SupportedIOOutputs.Length;
    public abstract int NumberOfRelays { get; }

    public abstract DeviceSDK.IOOut[] SupportedIOOutputs { get; }
}
