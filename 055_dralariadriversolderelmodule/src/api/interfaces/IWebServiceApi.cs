/*
 * Asynchronous wrapper over the access control web service. Every operation returns an IApiResult,
 * typed when data comes back, so callers check Success before reading Result. It covers employees,
 * cards, access groups, custom fields, doors, outputs, alarms, attendance, event logs and pending
 * tasks. Some calls key on company and branch ids, others on branch, door or output names.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

using dralaria.driver.solderel.module.api.models.data_contracts;
using dralaria.driver.solderel.module.api.models.data_contracts.security;
using dralaria.driver.solderel.module.consts;

public interface IWebServiceApi
{
    Task<IApiResult> AddModEmployeeAsync(EmployeeToAddOrMod employee, CancellationToken token);
    Task<IApiResult> AddUpdateAccessGroupAsync(AccessGroupsToAssignEmployee groups, CancellationToken token);
    Task<IApiResult> AssignCardAsync(CardToAdd cardInfo, CancellationToken token);
    /// <summary>
    /// A card is identified by its number together with its card set id and branch id.
    /// </summary>
    Task<IApiResult> DeleteCardAsync(string cardNumber, int cardSetID, int branchID, CancellationToken token);
    Task<IApiResult<Branch[]>> GetBranchAndCompanyIDAsync(CancellationToken token);
    Task<IApiResult<CardFormatDetails[]>> GetCardSetListAsync(CancellationToken token);
    Task<IApiResult<AccessGroup[]>> GetAllAccessGroupAsync(int branchID, CancellationToken token);
    Task<IApiResult<CompanyCustom[]>> GetCompanyCustomFieldAsync(string companyName, CancellationToken token);
    Task<IApiResult> AddEmployeeCustomFieldAsync(string companyName, string employeeId, CompanyCustom[] companyCustomField, CancellationToken token);
    /// <summary>
    /// Takes the last alarm log id already handled and returns a single Alarm rather than a list.
    /// </summary>
    Task<IApiResult<Alarm>> GetNextAlarmAsync(long lastAlarmLogID, CancellationToken token);
    /// <summary>
    /// The three status calls take the branch as an XML fragment, not an int. StateApi builds it as
    /// an ID element, so branch 7 is sent as &lt;ID&gt;7&lt;/ID&gt;.
    /// </summary>
    Task<IApiResult<DoorStatusInfo[]>> GetDoorStatusAsync(string branchXML, CancellationToken token);
    Task<IApiResult<ControllerDetails[]>> GetControllerStatusMultiBranchAsync(string branchXML, CancellationToken token);
    Task<IApiResult<IOStatus[]>> GetInputOutputStatusAsync(string branchXML, CancellationToken token);
    /// <summary>
    /// Returns the highest alarm log id, a value the calls taking a last alarm log id can start
    /// from.
    /// </summary>
    Task<IApiResult<long>> GetMaxAlarmLogIdAsync(CancellationToken token);
    Task<IApiResult<AttendanceLog[]>> GetAttendanceDataAsync(int companyId, int branchId, string employeeId, string empType, long lastUniqueId, CancellationToken token);
    /// <summary>
    /// Employee and credential actions are passed as integer codes, each paired with a string
    /// parameter.
    /// </summary>
    Task<IApiResult> SetUserAccessAsync(int companyId, string employeeId, int empAction, string empParam, int credAction, string credParam, CancellationToken token);
    Task<IApiResult> SetAppPrivilegeAsync(int companyId, string employeeId, bool appPrivilege, int appCount, bool mobileIDPrivilege, int mobileIDcount, string formatName, bool sendMail, CancellationToken token);
    Task<IApiResult> RemoveAppPrivilegeAsync(int companyId, string employeeId, CancellationToken token);
    Task<IApiResult> RevokeMobileIDAsync(int companyId, string employeeId, CancellationToken token);
    Task<IApiResult> DeleteMobileUserAsync(int companyId, string employeeId, CancellationToken token);
    Task<IApiResult> DeleteCardAllAsync(int companyId, string employeeId, CancellationToken token);
    /// <summary>
    /// Identifies the door and branch by name rather than id; the DoorStatus value selects the
    /// task.
    /// </summary>
    Task<IApiResult> SetDoorStatusAsync(int companyId, string doorName, string branchName, DoorStatus taskCode, CancellationToken token);
    Task<IApiResult> UnlockAllDoorsAsync(int companyId, string branchName, CancellationToken token);
    Task<IApiResult> LockAllDoorsAsync(int companyId, string branchName, CancellationToken token);
    Task<IApiResult<ReaderHardware[]>> GetReaderHardwareAsync(int branchid, CancellationToken token);
    Task<IApiResult<AlarmLog[]>> GetAlarmlogByCategoryAsync(int branchID, long lastAlarmLogID, int categoryId, CancellationToken token);
    Task<IApiResult<EmployeeDetails[]>> GetEmployeeSearchAsync(EmployeeToSearch employee, CancellationToken token);
    /// <summary>
    /// Start and end dates are passed as strings, and the status filter is also a string.
    /// </summary>
    Task<IApiResult<PendingTaskDetails[]>> GetPendingTaskStatusAsync(string status, int branchId, int companyId, string startDate, string endDate, CancellationToken token);
    Task<IApiResult> RetryPendingTaskAsync(int taskId, CancellationToken token);
    Task<IApiResult<InterfaceDetails[]>> GetInterfaceByBranchAsync(int branchId, CancellationToken token);
    /// <summary>
    /// Applies one DoorAction to a named group of doors in a named branch.
    /// </summary>
    Task<IApiResult> SetDoorStatusByActionAsync(string branchName, string groupName, DoorAction action, CancellationToken token);
    Task<IApiResult<EmployeeDetails[]>> GetEmployeeDetailsAsync(EmployeeToGet employee, CancellationToken token);
    /// <summary>
    /// Addresses the output by name within a named branch; OutputStatus selects activation or
    /// deactivation.
    /// </summary>
    Task<IApiResult> SetOutputStatusAsync(int companyId, string branchName, string outputName, OutputStatus taskCode, CancellationToken token);
    Task<IApiResult<AlarmLogDetails[]>> GetAlarmLogBySubCategoryAsync(int branchId, long lastAlarmLogId, int categoryId, int subCategoryId, CancellationToken token);
    /// <summary>
    /// Event logs are read per consumer reference id. UpdateProcessedEventAsync takes the same
    /// branch id, last log id and reference id.
    /// </summary>
    Task<IApiResult<UserEventLogDetails[]>> GetUserEventLogsAsync(int branchId, long lastAlarmLogId, string consumerRefId, CancellationToken token);
    Task<IApiResult> UpdateProcessedEventAsync(int branchId, long lastAlarmLogId, string consumerRefId, CancellationToken token);
    /// <summary>
    /// Returns only an untyped IApiResult, so reachability is read from Success.
    /// </summary>
    Task<IApiResult> CheckConnection(CancellationToken token);
}
