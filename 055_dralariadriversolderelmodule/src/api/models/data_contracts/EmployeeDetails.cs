/*
 * Carries one employee's details as a single value, with UserCredential, CompanyCustom and
 * EmployeeDefaultCard types from dralaria.lib.driver nested inside it.
 */
using dralaria.lib.driver;

namespace dralaria.driver.solderel.module.api.models.data_contracts;
/// <summary>
/// Being a non-readonly positional record struct, every parameter becomes a settable property with
/// value equality. The three array members (EmpImage, CustomFieldList, EmploeyeeDefaultCards)
/// compare by reference, so copies with equal contents in separate arrays are unequal. EmpID is
/// declared non-nullable, yet default(EmployeeDetails) still leaves it null.
/// </summary>
public record struct EmployeeDetails(int ID, int BranchID, string? BranchName, string? AccessPin, string? Address, int AreaId, string? AreaName, int AuthId, int AuditType, string? AuthName, string? BloodGroup, long CardID, int CardSetID, string? CardNumber, string? CardStatus, int CompanyId, string? CompanyName, UserCredential? Credential, CompanyCustom[]? CustomFieldList, DateTime? DOJ, int DepartmentID, string? DeptName, string? Email, EmployeeDefaultCard[]? EmploeyeeDefaultCards, string? FirstName, string? LastName, string? MiddleName, string? Gender, string? MobileNo, string? OfficePhone, string? OutCompany, int EmpAutoID, string EmpID, byte[]? EmpImage, string? EmpImageBaseString, string? EmpName, int EmployeeID, DateTime? ExpiryDate, int ExtAuthId, string? Extension, int FC, bool ForgotPwd, int GroupID, string? IPAddress, bool IsActive, bool IsMuster, bool IsPortalEnabled, int LinkExpiry, DateTime ModifiedDate, DateTime? StartDate, int MorphoCardSetId, int NumberOfEmployee, string? Password, string? PolicyDetails, int PortNo, bool PrivilegeTabLogin, string? Remarks, string? ResPhone, long SrNo, int StartMM, int StatusId, bool TerminalAdmin, DateTime? TerminationDate, string? TitleName, int Titleid, string? UserType);
