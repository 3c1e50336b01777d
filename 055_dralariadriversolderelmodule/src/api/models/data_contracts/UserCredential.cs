/*
 * Carries one user's login, device, employee and company details as a single positional value
 * type.
 */
namespace dralaria.driver.solderel.module.api.models.data_contracts;

/// <summary>
/// Generated equality compares EmployeePhoto by array reference, not by its bytes.
/// </summary>
public record struct UserCredential(
   int BranchId,
   string BranchName,
   int CompanyId,
   string CompanyName,
   string DeviceGCMRegistrationId,
   string DevicePlatform,
   int EmpAutoId,
   string EmployeeName,
   byte[] EmployeePhoto,
   string FirstName,
   string ImeiNumber,
   bool IsActive,
   int IsApprovalCode,
   bool IsPasswordEncrypted,
   string LastName,
   string LoginStatus,
   string MobileDeviceId,
   int MobileLoginMode,
   string OrigoInvCode,
   string Password,
   int UserApprovalCode,
   string UserId
);
