using Microsoft.Extensions.Logging;
using dralaria.driver.protege.module.consts;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Xml.Serialization;
using GXSV;

namespace dralaria.driver.protege.module.api
{
public class ProtegeClient(ILogger<ProtegeClient> logger) : IProtegeClient, IDisposable
{
    private readonly ILogger<ProtegeClient> _logger = logger;
    private Service1Client _client = new Service1Client(Service1Client.EndpointConfiguration.BasicHttpBinding_IService1);
    private GXWCF2.Logon _logon = new GXWCF2.Logon();

    public void Dispose() {
        _logger.LogInformation(ProtegeConsts.LogId, "Closing client connection.");
        _client.Close();
    }


	#region Events Section
	// This is the Protege-method version of issuing a control command.
	#region Issue Control
    public async ValueTask<bool> ControlDevice(
        long siteId,
        long controllerId,
        long controlType,
        long deviceId,
        int controlOperation,
        CancellationToken token,
        params long[] settings)
    {
        var returnValue = false;
        long nErrorCode = 0;
        try
        {
            // settings are optional: default to a single zero entry.
            if (settings.Length == 0)
            {
                settings = new long[1];
            }

            var request = new ControlDeviceRequest
            {
                LD = _logon,
                nSiteID = siteId,
                nControllerID = controllerId,
                nControlType = controlType,
                nControlIndex = deviceId,
                nControlOperation = controlOperation,
                nErrorCode = nErrorCode,
                list = settings
            };

            var response = await _client.ControlDeviceAsync(request);
            nErrorCode = response.nErrorCode;
            returnValue = response.ControlDeviceResult;

        }
        catch (Exception ex)
        {
            _logger.LogError(ProtegeConsts.LogId, "Exception in ControlDeviceAsync: " + ex.Message);
        }
        finally
        {
            if (nErrorCode != 0)
            {
                _logger.LogInformation(ProtegeConsts.LogId, $"ControlDeviceAsync failed with error code: {nErrorCode}");
            }

        }
        return returnValue;
    }
	#endregion

	#region Get Device State

	/// <summary>
	/// Gets the state of the specific Protege device.
	/// </summary>
	/// <param name="siteId">The id of the site.</param>
	/// <param name="controllerId">The id of the controller that the device belongs to.</param>
	/// <param name="controlType">The type of device.</param>
	/// <param name="deviceId">The external device id of the device.</param>
	/// <param name="token">Cancellation token if any.</param>
	/// <returns>The equipment state.</returns>
	public async ValueTask<DeviceStatus> GetState(
		long siteId,
		long controllerId,
		long controlType,
		long deviceId, CancellationToken token
	) {
		var response = await _client.GetDeviceStatusAsync(new()
		{
			LD = _logon,
			nControllerID = controllerId,
			nType = controlType,
			nAddress = deviceId,
			nAddress2 = 0,
            nStatus1 = -1,
			nStatus2 = -1,
			nStatus3 = -1,
			nErrorCode = 0
		});
		if (response.GetDeviceStatusResult)
		{
			return new DeviceStatus
			{
				Status1 = response.nStatus1,
				Status2 = response.nStatus2,
				Status3 = response.nStatus3,
				ErrorCode = response.nErrorCode,
				Result = response.GetDeviceStatusResult,
				SiteId = siteId,
				ControllerId = controllerId,
				DeviceId = deviceId,
				DeviceType = controlType
			};
		}
		else
        {
			_logger.LogDebug(ProtegeConsts.LogId, "Failed to retrieve device status. GetState ErrorCode={ErrorCode}", response.nErrorCode);
			return new() { ErrorCode = response.nErrorCode };
		}
	}

	/// <summary>
	/// Gets the latest events of the site after the given event id.
	/// </summary>
	/// <param name="siteID">The id of the site.</param>
	/// <param name="startId">The id of the last event already retrieved.</param>
	/// <param name="token">Cancellation token if any.</param>
	/// <returns>The retrieved events, empty on failure.</returns>
	public async ValueTask<ArrayOfEventReportData> GetEvents(int siteID, long startId, CancellationToken token) {
		if (token.IsCancellationRequested)
		{
			_logger.LogDebug(ProtegeConsts.LogId, "Event fetching cancelled before starting.");
			return new ArrayOfEventReportData(); // Return empty
		}

		var request = new GetLatestEventsRequest();
		request.LD = _logon;
		request.strWorkStation = "";
		request.nSiteID = siteID;
		request.nReportID = 0;
		request.nMostRecentCount = 200;
		request.nLastID = startId;
		request.nLastAckID = 0;
		request.strEventReportSettings = "";
		request.strEventReportDataCollection = "";
		request.strAckReportDataCollection = "";
		request.nRecordSetID = 0;
		request.nNewLastID = 0;
		request.nNewAckLastID = 0;
		request.nErrorCode = 0;

		GetLatestEventsResponse response = await _client.GetLatestEventsAsync(request);
		if (!response.GetLatestEventsResult)
		{
			_logger.LogWarning(ProtegeConsts.LogId, "Error getting latest events. ErrorCode={ErrorCode}", response.nErrorCode);
            return new ArrayOfEventReportData();
		}

		ArrayOfEventReportData? events = DeserializeEventReportData(response.strEventReportDataCollection);
		if (events == null)
		{
			return new ArrayOfEventReportData();
		}
		return events;

	}

	public ArrayOfEventReportData DeserializeEventReportData(string xmlString)
	{
		XmlSerializer serializer = new(typeof(ArrayOfEventReportData));
		using (StringReader reader = new(xmlString))
		{
			return (ArrayOfEventReportData)serializer.Deserialize(reader)!;
		}
	}


	#endregion
	#endregion

	#region Devices Section

	public async ValueTask<List<DeviceUnit>> GetConfiguration(DeviceTypeTable deviceType, long parentId, CancellationToken token) {
        var allDevices = new List<DeviceUnit>();
        bool bStart = true;
        bool bEnd = false;
        long nStart = 0;
        int numberOfRows = 1000;
		// Calls Protege to retrieve configuration of the requested device type and parent

		try
		{
			_logger.LogDebug(ProtegeConsts.LogId, "Fetching configuration for deviceType={DeviceType}, parentId={ParentId}", deviceType, parentId);
			while (!bEnd && !token.IsCancellationRequested) {
                var response = await _client.ListRecordsAsync(new()
                {
                    LD = _logon,                //The user credentials for the request.
                    nTableID = (int)deviceType,       //The ID for the table that the records are to be retrieved from.
                    nParentID = parentId,       //The parent ID for the records.  For example if the table ID is COM_TABLE_ID, the parent ID should be the controller ID.
                    nStart = nStart,            //The index of the first record to retrieve.  0 for the first record.
                    nNumberOfRows = numberOfRows,   //The number of records to retrieve.
                    nRecordGroup = -1,           //The record group ID for the devices to retrieve.  Only used with some Device classes (e.g. EXP_AREA_TABLE_ID).
                    nReserved = 0,              //Set to 0.
                    bAtStart = bStart,          //Indicates if this call is the first to be made.  Used with analogue expanders.
                    bAtEnd = bEnd,              //Indicates if this call is the last to be made.  Used with analogue expanders.
                    RData = new GXWCF2.DeviceNames(),  //The structure for returning the retrieved records.
                    nErrorCode = 0,             //Returns the result of the call.
                    strErrorXML = string.Empty          //Returns an error message in XML format.
                });
                bStart = response.bAtStart;
                bEnd = response.bAtEnd;

                if (response.ListRecordsResult)
                {
                    // Check if we reached the end of the data
                    if (response.RData != null && response.RData.RecordData != null) {
                        allDevices.AddRange(response.RData.RecordData.Select(device => new DeviceUnit
                        {
                            Device = device,
                            UnitType = deviceType // Track device type
                        }));

                        // if 0 rows retrieved then all done!
                        if (response.RData.RecordData.Length == 0) {
                            bEnd = true;
                        }
                    }
                    else
                    {
                        bEnd = true;
                    }
                    nStart += numberOfRows;  // Increment for the next page
                }
                else
                {
					_logger.LogWarning(ProtegeConsts.LogId, "Error listing records. ErrorCode={ErrorCode}", response.nErrorCode);
					return new List<DeviceUnit>();
                }
			}
		} catch (Exception)
		{
			_logger.LogError(ProtegeConsts.LogId, "Exception occurred in GetConfiguration.");
			return new List<DeviceUnit>();
		}

		return allDevices;
	}

	#endregion

	#region Server Changes Section
	/// <summary>
	/// Called to connect with Protege. If you call a second time the existing connection is
	/// replaced with the new connection.
	/// </summary>
	public bool Login(string url, string login, string pass)
	{
		_logger.LogDebug(ProtegeConsts.LogId, "Attempting to login at URL={Url} with User={User}", url, login);

		if (_client.State == CommunicationState.Faulted)
			_client.Abort();
		else
			_client.Close(); // Old protection.
		_client = new Service1Client(Service1Client.EndpointConfiguration.BasicHttpBinding_IService1, url);
		_logon = new GXWCF2.Logon() { UserName = login, Password = pass, LogonType = 0 };
		return true;
    }

    public async Task<bool> PingAsync()
    {
        try
        {
            // Perform a lightweight call to check server connectivity
            var pingResult = await _client.GetVersionAsync(new GetVersionRequest(_logon, string.Empty, -1, string.Empty));
            return pingResult.GetVersionResult;
        }
        catch (Exception ex)
        {
            _logger.LogDebug(ProtegeConsts.LogId, "Error: Other error: " + ex.Message);
            return false; // Indicate failure
        }
    }


    /// <summary>
    /// Clears the underlying protege connection and allows a full reboot for either emergency
    /// reasons or to use a new set of credentials.
    /// </summary>
    public bool Logout()
    { 
        try
        {
			_logger.LogInformation(ProtegeConsts.LogId, "Logging out and closing client.");

			_client.Close();
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
	#endregion
}
}

namespace GXWCF2
{
	using System.CodeDom.Compiler;
	using System.Runtime.Serialization;

	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DataContract(Name = "MC_AREA_CONTROL", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public enum MC_AREA_CONTROL : int {
        [EnumMember]
        ICAREA_DisarmArea = 0,
        [EnumMember]
        ICAREA_Disarm24Hour = 1,
        [EnumMember]
        ICAREA_DisarmAll = 2,
        [EnumMember]
        ICAREA_ArmArea = 3,
        [EnumMember]
        ICAREA_ForceArmArea = 4,
        [EnumMember]
        ICAREA_ArmAreaInstant = 5,
        [EnumMember]
        ICAREA_ForceArmAreaInstant = 6,
        [EnumMember]
        ICAREA_WalkTestEnable = 7,
        [EnumMember]
        ICAREA_WalkTestDisable = 8,
        [EnumMember]
        ICAREA_SilenceAlarm = 9,
        [EnumMember]
        ICAREA_ArmAreaStay = 10,
        [EnumMember]
        ICAREA_ArmArea24 = 11,
    }
	
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DataContract(Name = "MC_DOOR_CONTROL", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public enum MC_DOOR_CONTROL : int {
        [EnumMember]
        ICDOOR_LockDoor = 0,
        [EnumMember]
        ICDOOR_UnlockDoor = 1,
        [EnumMember]
        ICDOOR_UnlockDoorLatched = 2,
        [EnumMember]
        ICDOOR_DoorLockoutEntry = 3,
        [EnumMember]
        ICDOOR_DoorLockoutExit = 4,
        [EnumMember]
        ICDOOR_DoorLockoutEntryExit = 5,
        [EnumMember]
        ICDOOR_DoorLockoutClear = 6,
    }
	
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DataContract(Name = "MC_FLOOR_CONTROL", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public enum MC_FLOOR_CONTROL : int {
        [EnumMember]
        ICFLOOR_Deactivate = 0,
        [EnumMember]
        ICFLOOR_ActivateTimed = 1,
        [EnumMember]
        ICFLOOR_ActivateLatched = 2,
    }
	
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DataContract(Name = "MC_MODULE_COMMAND", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public enum MC_MODULE_COMMAND : int {
        [EnumMember]
        ICMODULE_Update = 0,
        [EnumMember]
        ICMODULE_Secure = 1,
        [EnumMember]
        ICMODULE_UnSecure = 2,
        [EnumMember]
        ICMODULE_UpdateSingle = 3,
        [EnumMember]
        ICMODULE_UpdateOffline = 4,
        [EnumMember]
        ICMODULE_UpdateSingleUsers = 5,
        [EnumMember]
        ICMODULE_RestartModuleInBiosMode = 6,
    }
	
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DataContract(Name = "MC_MODULE_COMMAND_TYPE", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public enum MC_MODULE_COMMAND_TYPE : int {
        [EnumMember]
        ICMODULE_Invalid = 0,
        [EnumMember]
        ICMODULE_ControlPanel = 1,
        [EnumMember]
        ICMODULE_LCDKeypad = 2,
        [EnumMember]
        ICMODULE_ZoneExpander = 3,
        [EnumMember]
        ICMODULE_ReaderExpander = 4,
        [EnumMember]
        ICMODULE_PGMExpander = 5,
        [EnumMember]
        ICMODULE_AnalogExpander = 6,
    }
	
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DataContract(Name = "MC_PGM_CONTROL", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public enum MC_PGM_CONTROL : int {
        [EnumMember]
        ICPGM_Deactivate = 0,
        [EnumMember]
        ICPGM_Activate = 1,
        [EnumMember]
        ICPGM_ActivateTimed = 2,
    }
	
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DataContract(Name = "MC_PROGFUNC_CONTROL", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public enum MC_PROGFUNC_CONTROL : int {
        [EnumMember]
        ICPGM_Start = 0,
        [EnumMember]
        ICPGM_Stop = 1,
    }
	
	[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [DataContract(Name = "MC_SERVICE_CONTROL", Namespace = "http://schemas.datacontract.org/2004/07/GXWCF2")]
    public enum MC_SERVICE_CONTROL : int {
        [EnumMember]
        ICSERVICE_Stop = 0,
        [EnumMember]
        ICSERVICE_Start = 1,
    }
}

namespace GXSV
{
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[ServiceContract(ConfigurationName="IService1")]
public interface IService1
{
	[OperationContract(Action="http://tempuri.org/IService1/AddRecord", ReplyAction="http://tempuri.org/IService1/AddRecordResponse")]
    Task<AddRecordResponse> AddRecordAsync(AddRecordRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/AddRecordSC", ReplyAction="http://tempuri.org/IService1/AddRecordSCResponse")]
    Task<AddRecordSCResponse> AddRecordSCAsync(AddRecordSCRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/UpdateRecord", ReplyAction="http://tempuri.org/IService1/UpdateRecordResponse")]
    Task<UpdateRecordResponse> UpdateRecordAsync(UpdateRecordRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetRecord", ReplyAction="http://tempuri.org/IService1/GetRecordResponse")]
    Task<GetRecordResponse> GetRecordAsync(GetRecordRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/DeleteRecord", ReplyAction="http://tempuri.org/IService1/DeleteRecordResponse")]
    Task<DeleteRecordResponse> DeleteRecordAsync(DeleteRecordRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/ListRecords", ReplyAction="http://tempuri.org/IService1/ListRecordsResponse")]
    Task<ListRecordsResponse> ListRecordsAsync(ListRecordsRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/EventReportByRecordGroup", ReplyAction="http://tempuri.org/IService1/EventReportByRecordGroupResponse")]
    Task<EventReportByRecordGroupResponse> EventReportByRecordGroupAsync(EventReportByRecordGroupRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/EventReportByUser", ReplyAction="http://tempuri.org/IService1/EventReportByUserResponse")]
    Task<EventReportByUserResponse> EventReportByUserAsync(EventReportByUserRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetCurrentLogon", ReplyAction="http://tempuri.org/IService1/GetCurrentLogonResponse")]
    Task<string> GetCurrentLogonAsync();
	
	[OperationContract(Action="http://tempuri.org/IService1/SetLogon", ReplyAction="http://tempuri.org/IService1/SetLogonResponse")]
    Task<SetLogonResponse> SetLogonAsync(SetLogonRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/TestMainDatabaseConnection", ReplyAction="http://tempuri.org/IService1/TestMainDatabaseConnectionResponse")]
    Task<TestMainDatabaseConnectionResponse> TestMainDatabaseConnectionAsync(TestMainDatabaseConnectionRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/TestEventDatabaseConnection", ReplyAction="http://tempuri.org/IService1/TestEventDatabaseConnectionResponse")]
    Task<TestEventDatabaseConnectionResponse> TestEventDatabaseConnectionAsync(TestEventDatabaseConnectionRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetDeviceStatus", ReplyAction="http://tempuri.org/IService1/GetDeviceStatusResponse")]
    Task<GetDeviceStatusResponse> GetDeviceStatusAsync(GetDeviceStatusRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/ControlFloor", ReplyAction="http://tempuri.org/IService1/ControlFloorResponse")]
    Task<bool> ControlFloorAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nElevatorCar, long nFloorIndex, GXWCF2.MC_FLOOR_CONTROL Control, long nTime);
	
	[OperationContract(Action="http://tempuri.org/IService1/ControlPGM", ReplyAction="http://tempuri.org/IService1/ControlPGMResponse")]
    Task<bool> ControlPGMAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nPGMIndex, GXWCF2.MC_PGM_CONTROL Control, long nTime);
	
	[OperationContract(Action="http://tempuri.org/IService1/ControlArea", ReplyAction="http://tempuri.org/IService1/ControlAreaResponse")]
    Task<bool> ControlAreaAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nAreaIndex, GXWCF2.MC_AREA_CONTROL Control);

    [OperationContract(Action = "http://tempuri.org/IService1/ControlProgFunc", ReplyAction = "http://tempuri.org/IService1/ControlProgFuncResponse")]
    Task<bool> ControlProgFuncAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nDoorIndex, GXWCF2.MC_PROGFUNC_CONTROL Control);
	
	[OperationContract(Action="http://tempuri.org/IService1/ControlDoor", ReplyAction="http://tempuri.org/IService1/ControlDoorResponse")]
    Task<bool> ControlDoorAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nDoorIndex, GXWCF2.MC_DOOR_CONTROL Control);
	
	[OperationContract(Action="http://tempuri.org/IService1/ControlZone", ReplyAction="http://tempuri.org/IService1/ControlZoneResponse")]
    Task<bool> ControlZoneAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nZoneIndex, GXWCF2.MC_ZONE_CONTROL Control, GXWCF2.MC_ZONE_TYPE ZoneType);
	
	[OperationContract(Action="http://tempuri.org/IService1/ModuleCommand", ReplyAction="http://tempuri.org/IService1/ModuleCommandResponse")]
    Task<bool> ModuleCommandAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, GXWCF2.MC_MODULE_COMMAND Command, GXWCF2.MC_MODULE_COMMAND_TYPE Type, long nModuleAddress);
	
	[OperationContract(Action="http://tempuri.org/IService1/ControlService", ReplyAction="http://tempuri.org/IService1/ControlServiceResponse")]
    Task<bool> ControlServiceAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nServiceType, long nIndex, GXWCF2.MC_SERVICE_CONTROL Control);
	
	[OperationContract(Action="http://tempuri.org/IService1/SetDateTime", ReplyAction="http://tempuri.org/IService1/SetDateTimeResponse")]
    Task<SetDateTimeResponse> SetDateTimeAsync(SetDateTimeRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/InitialiseKabaKey", ReplyAction="http://tempuri.org/IService1/InitialiseKabaKeyResponse")]
    Task<InitialiseKabaKeyResponse> InitialiseKabaKeyAsync(InitialiseKabaKeyRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/ControlDevice", ReplyAction="http://tempuri.org/IService1/ControlDeviceResponse")]
    Task<ControlDeviceResponse> ControlDeviceAsync(ControlDeviceRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/ResetPassword", ReplyAction="http://tempuri.org/IService1/ResetPasswordResponse")]
    Task<ResetPasswordResponse> ResetPasswordAsync(ResetPasswordRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetStatusListStatus", ReplyAction="http://tempuri.org/IService1/GetStatusListStatusResponse")]
    Task<GetStatusListStatusResponse> GetStatusListStatusAsync(GetStatusListStatusRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetLatestEvents", ReplyAction="http://tempuri.org/IService1/GetLatestEventsResponse")]
    Task<GetLatestEventsResponse> GetLatestEventsAsync(GetLatestEventsRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/RunReportDefaults", ReplyAction="http://tempuri.org/IService1/RunReportDefaultsResponse")]
    Task<RunReportDefaultsResponse> RunReportDefaultsAsync(RunReportDefaultsRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/RunReport", ReplyAction="http://tempuri.org/IService1/RunReportResponse")]
    Task<RunReportResponse> RunReportAsync(RunReportRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/FindRecords", ReplyAction="http://tempuri.org/IService1/FindRecordsResponse")]
    Task<FindRecordsResponse> FindRecordsAsync(FindRecordsRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetImageData", ReplyAction="http://tempuri.org/IService1/GetImageDataResponse")]
    Task<GetImageDataResponse> GetImageDataAsync(GetImageDataRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetVersion", ReplyAction="http://tempuri.org/IService1/GetVersionResponse")]
    Task<GetVersionResponse> GetVersionAsync(GetVersionRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/PrepareEventReport", ReplyAction="http://tempuri.org/IService1/PrepareEventReportResponse")]
    Task<PrepareEventReportResponse> PrepareEventReportAsync(PrepareEventReportRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/ExecuteEventReport", ReplyAction="http://tempuri.org/IService1/ExecuteEventReportResponse")]
    Task<ExecuteEventReportResponse> ExecuteEventReportAsync(ExecuteEventReportRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetEventReportData", ReplyAction="http://tempuri.org/IService1/GetEventReportDataResponse")]
    Task<GetEventReportDataResponse> GetEventReportDataAsync(GetEventReportDataRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetMostRecentEventID", ReplyAction="http://tempuri.org/IService1/GetMostRecentEventIDResponse")]
    Task<GetMostRecentEventIDResponse> GetMostRecentEventIDAsync(GetMostRecentEventIDRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetTableSchema", ReplyAction="http://tempuri.org/IService1/GetTableSchemaResponse")]
    Task<GetTableSchemaResponse> GetTableSchemaAsync(GetTableSchemaRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetTableIDNameMapping", ReplyAction="http://tempuri.org/IService1/GetTableIDNameMappingResponse")]
    Task<GetTableIDNameMappingResponse> GetTableIDNameMappingAsync(GetTableIDNameMappingRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/WhoAmI", ReplyAction="http://tempuri.org/IService1/WhoAmIResponse")]
    Task<WhoAmIResponse> WhoAmIAsync(WhoAmIRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetLicense", ReplyAction="http://tempuri.org/IService1/GetLicenseResponse")]
    Task<GetLicenseResponse> GetLicenseAsync(GetLicenseRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/GetReportResultsStatus", ReplyAction="http://tempuri.org/IService1/GetReportResultsStatusResponse")]
    Task<GetReportResultsStatusResponse> GetReportResultsStatusAsync(GetReportResultsStatusRequest request);
	
	[OperationContract(Action="http://tempuri.org/IService1/PrepareRecordEventQuery", ReplyAction="http://tempuri.org/IService1/PrepareRecordEventQueryResponse")]
    Task<PrepareRecordEventQueryResponse> PrepareRecordEventQueryAsync(PrepareRecordEventQueryRequest request);
}
}
