/*
 * Holds one alarm escalation setup as a value-type record: five numbered slots, each pairing
 * employee identifiers with a time duration and duration type, plus branch, email, SMS and
 * mobile-app flags, status and last-modification data.
 */
using System;

namespace dralaria.driver.solderel.module.api.models.data_contracts.security;

/// <summary>
/// Record struct equality compares every positional field by value. A default instance has null
/// strings and zero numbers. Fields sharing a suffix number form one slot only by naming, since
/// nothing here ties them together.
/// </summary>
public record struct AlarmEscalation(int BranchDuration, int BranchDurationType, bool BranchEscalation, int BranchID, int DurationType1, int DurationType2, int DurationType3, int DurationType4, int DurationType5, bool EmailEscalation, int EmpID1, int EmpID2, int EmpID3, int EmpID4, int EmpID5, string EmployeeID1, string EmployeeID2, string EmployeeID3, string EmployeeID4, string EmployeeID5, int EsCalationLevel, short EscalatedVia, int EscalationID, short EscalationStatus, int ID, bool MobAppEscalation, int ModifiedBy, DateTime ModifyDate, string Name, bool SMSEscalation, int TimeDuration1, int TimeDuration2, int TimeDuration3, int TimeDuration4, int TimeDuration5);
