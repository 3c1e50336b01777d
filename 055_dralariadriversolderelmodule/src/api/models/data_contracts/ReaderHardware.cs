/*
 * Carries one flat set of hardware, controller, network, door, camera and audit values as a single
 * positional value type; System is imported only for the DateTime type of ModifiedDate.
 */
using System;

namespace dralaria.driver.solderel.module.api.models.data_contracts
{
    /// <summary>
    /// As a positional record struct that is not readonly, each parameter becomes a public settable
    /// property, and equality compares every field. ReaderCommand is an array, so it is compared by
    /// reference: two instances match only when they share the same array, and copying the struct
    /// shares that array too. default(ReaderHardware) leaves every string and ReaderCommand null
    /// and every number zero.
    /// </summary>
    public record struct ReaderHardware(int ACRNo, int AccessModule, int Am, int Apbact, int Apbtype, int BaudRate, int BranchId, string BranchTimeZone, string CVersion, int CamID, int CameraID, string CameraName, bool CardInCardOut, int Ccode, string CmsIp, int CommStatus, long ControllerGroupId, int ControllerId, string ControllerName, string ControllerType, int DefaultEAL, string DefaultEALName, string Door1AccessControl, string Door2AccessControl, int Elev, int ElevReaderID, int Entryid, int Exitid, int FCEAL, int GTCheckPointId, long HardwareID, bool HardwareIdStatus, string HostName, int ID, int IDType, int IFAddress, string InArea, int InputID, string InputName, string InputType, long InterfaceHardwareId, int InterfacePanelAddress, string InterfaceType, string IpAddress, bool IsSelected, int KeypadType, int LicenseStatus, int Lkup, int LockoutTime, int MMRuleId, string MacAddress, string Make, int MapID, int MaxFloor, int ModelNumber, int ModifiedBy, DateTime ModifiedDate, string Name, int NextOut, int OSDPTracing, int OffLineMode, int OfflineDisableEAL, int OfflineEAL, string OutArea, int PairPosition, string PinReaderData, int PinSize, int Pincmd, int Port, string Position, int Pspu, int Rdrtype, string ReaderCType, string[] ReaderCommand, string ReaderData, int ReaderID, string ReaderIp, string ReaderMake, string ReaderType, int RelayIDStart, int RelaySIOStart, string Restricted, int RoleCount, int SeqID, int SlaveDeviceID, string SlaveReaderModel, int Spare, bool Status, string StatusDescription, int TamperStatus, int Tcode, int TmLimit, int Tmout, int TryLim, string UpdateByEmpID, string UpdateByEmpName, int UpdateByEmployeeID, int VehicleCategoryID, int access_cfg, int actl_Flag, int altrdr_spec, int secureChannel);
}
