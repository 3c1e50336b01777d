/*
 * Declares one positional value record that bundles an employee's card, access-group,
 * schedule-time, reader and visitor fields into a single copyable value with no behavior of its
 * own.
 */
namespace dralaria.driver.solderel.module.api.models.data_contracts;

/// <summary>
/// As a non-readonly record struct, each positional parameter becomes a public get/set property,
/// and equality and hashing compare every member by value. A default instance holds zero in every
/// int, false in every bool and null in every string. Start and end times are split into separate
/// hour, minute and second ints, and ExpiryDate is a plain string, so no range or format is
/// checked.
/// </summary>
public record struct EmployeeDefaultCard(int AG1, int AG2, int AG3, int AG4, int AG5, int AG6, int AG7, int AG8, int AGEscortID,
    bool AGExtendedAccess, int AGInScheduleElevatorGroup, bool AGPassExempt, bool AGPinCmd,
    int AGoutScheduleElevatorGroup, bool AGpinExempt, int AccessType, string AccessTypeName, int AuthId, int Balance,
    int BranchID, int CardBalance, int CardBranchID, string CardNumber, int CardSetID, int CompanyID, int Count,
    int CreatedByEmployeeId, int DoorAction, string EmpBranch, int EmpBranchID, string EmpId, string EmpImage,
    string EmpImageBaseString, int EmployeeId, int EndHH, int EndMM, int EndSS, int EscortID, string ExpiryDate,
    int ExtAuthId, bool ExtendedAccess, int FC, string FirstName, int FormatId, string FormatName, int HasPermission,
    int HasVehiclePermission, int Id, int InScheduleElevatorGroup, int IsAddOn, bool IsBioId, string LastName,
    int MMRoleId, string MiddleName, int ModifiedByEmployeeId, int MorphoCardSetId, int NoOfBits,
    int OutScheduleElevatorGroup, int OutputGroupId, int OutputGroupType, bool PassbackExempt, string Pin, bool PinCmds,
    bool PinExempt, string Reader, string ReaderBranch, int ReaderBranchID, string ReaderType, string RegNo,
    int RequestID, int StartHH, int StartMM, int StartSS, string Status, int StatusID, bool TerminalAdmin,
    int VisitorId, int vAG1, int vAG2, int vAG3, int vAG4, int vAG5, int vAG6, int vAG7, int vAG8,
    bool vAGExtendedAccess, bool vAGPassExempt, bool vAGPinCmd, bool vAGpinExempt, int vMMRoleId);
