using System;
using System.Collections.Generic;

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogonData", Namespace="http://schemas.datacontract.org/2004/07/GXSV")]
    public partial class LogonData
    {
        
        private long CookieField;
        
        private string Hash64Field;
        
        private string LogonField;
        
        private bool NTField;
        
        private long OperatorIDField;
        
        private string OperatorNameField;
        
        private string OperatorName2Field;
        
        private string PasswordField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Cookie
        {
            get
            {
                return this.CookieField;
            }
            set
            {
                this.CookieField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Hash64
        {
            get
            {
                return this.Hash64Field;
            }
            set
            {
                this.Hash64Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Logon
        {
            get
            {
                return this.LogonField;
            }
            set
            {
                this.LogonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NT
        {
            get
            {
                return this.NTField;
            }
            set
            {
                this.NTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long OperatorID
        {
            get
            {
                return this.OperatorIDField;
            }
            set
            {
                this.OperatorIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OperatorName
        {
            get
            {
                return this.OperatorNameField;
            }
            set
            {
                this.OperatorNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OperatorName2
        {
            get
            {
                return this.OperatorName2Field;
            }
            set
            {
                this.OperatorName2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password
        {
            get
            {
                return this.PasswordField;
            }
            set
            {
                this.PasswordField = value;
            }
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMostRecentEventIDResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetMostRecentEventIDResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool GetMostRecentEventIDResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nMostRecentEventID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nErrorCode;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string strErrorXML;

        public GetMostRecentEventIDResponse()
        {
        }
        
        public GetMostRecentEventIDResponse(bool GetMostRecentEventIDResult, long nMostRecentEventID, long nErrorCode, string strErrorXML)
        {
            this.GetMostRecentEventIDResult = GetMostRecentEventIDResult;
            this.nMostRecentEventID = nMostRecentEventID;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTableSchema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetTableSchemaRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon L;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nTableID;
        
        public GetTableSchemaRequest()
        {
        }
        
        public GetTableSchemaRequest(GXWCF2.Logon L, long nTableID)
        {
            this.L = L;
            this.nTableID = nTableID;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTableSchemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetTableSchemaResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool GetTableSchemaResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string strXML;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nErrorCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string strErrorXML;
        
        public GetTableSchemaResponse()
        {
        }
        
        public GetTableSchemaResponse(bool GetTableSchemaResult, string strXML, long nErrorCode, string strErrorXML)
        {
            this.GetTableSchemaResult = GetTableSchemaResult;
            this.strXML = strXML;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTableIDNameMapping", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetTableIDNameMappingRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon L;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.Collections.Generic.Dictionary<long, string> tableIDMapping;
        
        public GetTableIDNameMappingRequest()
        {
        }
        
        public GetTableIDNameMappingRequest(GXWCF2.Logon L, System.Collections.Generic.Dictionary<long, string> tableIDMapping)
        {
            this.L = L;
            this.tableIDMapping = tableIDMapping;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTableIDNameMappingResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetTableIDNameMappingResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool GetTableIDNameMappingResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.Collections.Generic.Dictionary<long, string> tableIDMapping;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nErrorCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string strErrorXML;
        
        public GetTableIDNameMappingResponse()
        {
        }
        
        public GetTableIDNameMappingResponse(bool GetTableIDNameMappingResult, System.Collections.Generic.Dictionary<long, string> tableIDMapping, long nErrorCode, string strErrorXML)
        {
            this.GetTableIDNameMappingResult = GetTableIDNameMappingResult;
            this.tableIDMapping = tableIDMapping;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WhoAmI", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class WhoAmIRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon L;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string strXML;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nErrorCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string strErrorXML;
        
        public WhoAmIRequest()
        {
        }
        
        public WhoAmIRequest(GXWCF2.Logon L, string strXML, long nErrorCode, string strErrorXML)
        {
            this.L = L;
            this.strXML = strXML;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="WhoAmIResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class WhoAmIResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool WhoAmIResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string strXML;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nErrorCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string strErrorXML;
        
        public WhoAmIResponse()
        {
        }
        
        public WhoAmIResponse(bool WhoAmIResult, string strXML, long nErrorCode, string strErrorXML)
        {
            this.WhoAmIResult = WhoAmIResult;
            this.strXML = strXML;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLicenseRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon L;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nSite;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nID;
        
        public GetLicenseRequest()
        {
        }
        
        public GetLicenseRequest(GXWCF2.Logon L, long nSite, long nID)
        {
            this.L = L;
            this.nSite = nSite;
            this.nID = nID;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetLicenseResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool GetLicenseResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nErrorCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string strErrorXML;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public GXSV.CLicenseData Data;
        
        public GetLicenseResponse()
        {
        }
        
        public GetLicenseResponse(bool GetLicenseResult, long nErrorCode, string strErrorXML, GXSV.CLicenseData Data)
        {
            this.GetLicenseResult = GetLicenseResult;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
            this.Data = Data;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReportResultsStatus", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetReportResultsStatusRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon L;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string resultHandle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nStatus;
        
        public GetReportResultsStatusRequest()
        {
        }
        
        public GetReportResultsStatusRequest(GXWCF2.Logon L, string resultHandle, long nStatus)
        {
            this.L = L;
            this.resultHandle = resultHandle;
            this.nStatus = nStatus;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReportResultsStatusResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetReportResultsStatusResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool GetReportResultsStatusResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nStatus;
        
        public GetReportResultsStatusResponse()
        {
        }
        
        public GetReportResultsStatusResponse(bool GetReportResultsStatusResult, long nStatus)
        {
            this.GetReportResultsStatusResult = GetReportResultsStatusResult;
            this.nStatus = nStatus;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PrepareRecordEventQuery", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PrepareRecordEventQueryRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GXWCF2.Logon L;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nTableID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long nID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public long nSiteID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public long nControllerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public long nErrorCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string strErrorXML;
        
        public PrepareRecordEventQueryRequest()
        {
        }
        
        public PrepareRecordEventQueryRequest(GXWCF2.Logon L, long nTableID, long nID, long nSiteID, long nControllerID, long nErrorCode, string strErrorXML)
        {
            this.L = L;
            this.nTableID = nTableID;
            this.nID = nID;
            this.nSiteID = nSiteID;
            this.nControllerID = nControllerID;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PrepareRecordEventQueryResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PrepareRecordEventQueryResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PrepareRecordEventQueryResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long nErrorCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string strErrorXML;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string strSQLHandle;
        
        public PrepareRecordEventQueryResponse()
        {
        }
        
        public PrepareRecordEventQueryResponse(bool PrepareRecordEventQueryResult, long nErrorCode, string strErrorXML, string strSQLHandle)
        {
            this.PrepareRecordEventQueryResult = PrepareRecordEventQueryResult;
            this.nErrorCode = nErrorCode;
            this.strErrorXML = strErrorXML;
            this.strSQLHandle = strSQLHandle;
        }
    }
}

namespace GXSV
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class Service1Client : System.ServiceModel.ClientBase<GXSV.IService1>, GXSV.IService1
    {
        public Service1Client(EndpointConfiguration endpointConfiguration) : 
                base(Service1Client.GetBindingForEndpoint(endpointConfiguration), Service1Client.GetEndpointAddress(endpointConfiguration))
        {
            Endpoint.Name = endpointConfiguration.ToString();
        }
        public Service1Client(EndpointConfiguration endpointConfiguration, string remoteAddress) :
                base(Service1Client.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            Endpoint.Name = endpointConfiguration.ToString();
        }
        public Service1Client(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress
                remoteAddress) : 
                base(Service1Client.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            Endpoint.Name = endpointConfiguration.ToString();
        }
        public Service1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress
                remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public System.Threading.Tasks.Task<GXSV.AddRecordResponse> AddRecordAsync(GXSV.AddRecordRequest request)
        {
            return base.Channel.AddRecordAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.AddRecordSCResponse> AddRecordSCAsync(GXSV.AddRecordSCRequest request)
        {
            return base.Channel.AddRecordSCAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.UpdateRecordResponse> UpdateRecordAsync(GXSV.UpdateRecordRequest request)
        {
            return base.Channel.UpdateRecordAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.GetRecordResponse> GetRecordAsync(GXSV.GetRecordRequest request)
        {
            return base.Channel.GetRecordAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.DeleteRecordResponse> DeleteRecordAsync(GXSV.DeleteRecordRequest request)
        {
            return base.Channel.DeleteRecordAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.ListRecordsResponse> ListRecordsAsync(GXSV.ListRecordsRequest request)
        {
            return base.Channel.ListRecordsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.EventReportByRecordGroupResponse> EventReportByRecordGroupAsync(GXSV.EventReportByRecordGroupRequest request)
        {
            return base.Channel.EventReportByRecordGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.EventReportByUserResponse> EventReportByUserAsync(GXSV.EventReportByUserRequest request)
        {
            return base.Channel.EventReportByUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<string> GetCurrentLogonAsync()
        {
            return base.Channel.GetCurrentLogonAsync();
        }
        
        public System.Threading.Tasks.Task<GXSV.SetLogonResponse> SetLogonAsync(GXSV.SetLogonRequest request)
        {
            return base.Channel.SetLogonAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.TestMainDatabaseConnectionResponse> TestMainDatabaseConnectionAsync(GXSV.TestMainDatabaseConnectionRequest request)
        {
            return base.Channel.TestMainDatabaseConnectionAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.TestEventDatabaseConnectionResponse> TestEventDatabaseConnectionAsync(GXSV.TestEventDatabaseConnectionRequest request)
        {
            return base.Channel.TestEventDatabaseConnectionAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.GetDeviceStatusResponse> GetDeviceStatusAsync(GXSV.GetDeviceStatusRequest request)
        {
            return base.Channel.GetDeviceStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<bool> ControlFloorAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nElevatorCar, long nFloorIndex, GXWCF2.MC_FLOOR_CONTROL Control, long nTime)
        {
            return base.Channel.ControlFloorAsync(LD, nSiteID, nControllerID, nElevatorCar, nFloorIndex, Control, nTime);
        }
        
        public System.Threading.Tasks.Task<bool> ControlPGMAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nPGMIndex, GXWCF2.MC_PGM_CONTROL Control, long nTime)
        {
            return base.Channel.ControlPGMAsync(LD, nSiteID, nControllerID, nPGMIndex, Control, nTime);
        }
        
        public System.Threading.Tasks.Task<bool> ControlAreaAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nAreaIndex, GXWCF2.MC_AREA_CONTROL Control)
        {
            return base.Channel.ControlAreaAsync(LD, nSiteID, nControllerID, nAreaIndex, Control);
        }
        
        public System.Threading.Tasks.Task<bool> ControlProgFuncAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nDoorIndex, GXWCF2.MC_PROGFUNC_CONTROL Control)
        {
            return base.Channel.ControlProgFuncAsync(LD, nSiteID, nControllerID, nDoorIndex, Control);
        }
        
        public System.Threading.Tasks.Task<bool> ControlDoorAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nDoorIndex, GXWCF2.MC_DOOR_CONTROL Control)
        {
            return base.Channel.ControlDoorAsync(LD, nSiteID, nControllerID, nDoorIndex, Control);
        }
        
        public System.Threading.Tasks.Task<bool> ControlZoneAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nZoneIndex, GXWCF2.MC_ZONE_CONTROL Control, GXWCF2.MC_ZONE_TYPE ZoneType)
        {
            return base.Channel.ControlZoneAsync(LD, nSiteID, nControllerID, nZoneIndex, Control, ZoneType);
        }
        
        public System.Threading.Tasks.Task<bool> ModuleCommandAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, GXWCF2.MC_MODULE_COMMAND Command, GXWCF2.MC_MODULE_COMMAND_TYPE Type, long nModuleAddress)
        {
            return base.Channel.ModuleCommandAsync(LD, nSiteID, nControllerID, Command, Type, nModuleAddress);
        }
        
        public System.Threading.Tasks.Task<bool> ControlServiceAsync(GXWCF2.Logon LD, long nSiteID, long nControllerID, long nServiceType, long nIndex, GXWCF2.MC_SERVICE_CONTROL Control)
        {
            return base.Channel.ControlServiceAsync(LD, nSiteID, nControllerID, nServiceType, nIndex, Control);
        }
        
        public System.Threading.Tasks.Task<GXSV.SetDateTimeResponse> SetDateTimeAsync(GXSV.SetDateTimeRequest request)
        {
            return base.Channel.SetDateTimeAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.InitialiseKabaKeyResponse> InitialiseKabaKeyAsync(GXSV.InitialiseKabaKeyRequest request)
        {
            return base.Channel.InitialiseKabaKeyAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.ControlDeviceResponse> ControlDeviceAsync(GXSV.ControlDeviceRequest request)
        {
            return base.Channel.ControlDeviceAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.ResetPasswordResponse> ResetPasswordAsync(GXSV.ResetPasswordRequest request)
        {
            return base.Channel.ResetPasswordAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.GetStatusListStatusResponse> GetStatusListStatusAsync(GXSV.GetStatusListStatusRequest request)
        {
            return base.Channel.GetStatusListStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.GetLatestEventsResponse> GetLatestEventsAsync(GXSV.GetLatestEventsRequest request)
        {
            return base.Channel.GetLatestEventsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.RunReportDefaultsResponse> RunReportDefaultsAsync(GXSV.RunReportDefaultsRequest request)
        {
            return base.Channel.RunReportDefaultsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.RunReportResponse> RunReportAsync(GXSV.RunReportRequest request)
        {
            return base.Channel.RunReportAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.FindRecordsResponse> FindRecordsAsync(GXSV.FindRecordsRequest request)
        {
            return base.Channel.FindRecordsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.GetImageDataResponse> GetImageDataAsync(GXSV.GetImageDataRequest request)
        {
            return base.Channel.GetImageDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.GetVersionResponse> GetVersionAsync(GXSV.GetVersionRequest request)
        {
            return base.Channel.GetVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.PrepareEventReportResponse> PrepareEventReportAsync(GXSV.PrepareEventReportRequest request)
        {
            return base.Channel.PrepareEventReportAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.ExecuteEventReportResponse> ExecuteEventReportAsync(GXSV.ExecuteEventReportRequest request)
        {
            return base.Channel.ExecuteEventReportAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.GetEventReportDataResponse> GetEventReportDataAsync(GXSV.GetEventReportDataRequest request)
        {
            return base.Channel.GetEventReportDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.GetMostRecentEventIDResponse> GetMostRecentEventIDAsync(GXSV.GetMostRecentEventIDRequest request)
        {
            return base.Channel.GetMostRecentEventIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.GetTableSchemaResponse> GetTableSchemaAsync(GXSV.GetTableSchemaRequest request)
        {
            return base.Channel.GetTableSchemaAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.GetTableIDNameMappingResponse> GetTableIDNameMappingAsync(GXSV.GetTableIDNameMappingRequest request)
        {
            return base.Channel.GetTableIDNameMappingAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.WhoAmIResponse> WhoAmIAsync(GXSV.WhoAmIRequest request)
        {
            return base.Channel.WhoAmIAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.GetLicenseResponse> GetLicenseAsync(GXSV.GetLicenseRequest request)
        {
            return base.Channel.GetLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.GetReportResultsStatusResponse> GetReportResultsStatusAsync(GXSV.GetReportResultsStatusRequest request)
        {
            return base.Channel.GetReportResultsStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<GXSV.PrepareRecordEventQueryResponse> PrepareRecordEventQueryAsync(GXSV.PrepareRecordEventQueryRequest request)
        {
            return base.Channel.PrepareRecordEventQueryAsync(request);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IService1))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IService11))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Не удалось найти конечную точку с именем \"{0}\".", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IService1))
            {
                return new System.ServiceModel.EndpointAddress("http://10.0.11.191:8030/ProtegeGXSOAPService/Service.svc");
            }
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IService11))
            {
                return new System.ServiceModel.EndpointAddress("https://gx-server.example:8040/ProtegeGXSOAPService/Service.svc");
            }
            throw new System.InvalidOperationException(string.Format("Не удалось найти конечную точку с именем \"{0}\".", endpointConfiguration));
        }
        
        public enum EndpointConfiguration
        {
            
            BasicHttpBinding_IService1,
            
            BasicHttpBinding_IService11,
        }
    }
}
