/*
 * Calls an access-control web service over HTTP for the driver module and implements
 * IWebServiceApi. The constructor sets the server address and a Basic authorization header on one
 * HttpClient, and every call reuses that client. CheckConnection sends a GET to the service root
 * and then makes one REST call. Every other working operation builds a JSON body, often from an
 * anonymous object, and passes an endpoint template to execute. execute fills in the host and
 * port, POSTs the body, and turns the reply into an IApiResult through ApiResult<T>.Deserialize.
 * Each operation then passes that result, with a success text and a failure text, to the logger's
 * Log helper and returns it unchanged.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.api.models.data_contracts;
using dralaria.driver.solderel.module.api.models.data_contracts.security;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.utils;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace dralaria.driver.solderel.module.api.impl;

/// <summary>
/// One instance owns its HttpClient and credentials for its whole life. All methods share that
/// client and the address built in the constructor, so no call needs any setup beyond construction.
/// </summary>
public sealed class RestApi : IWebServiceApi
{
  /// <summary>
  /// Created once here and reused by every request. Its default Authorization header goes out with
  /// each call, including the GET in CheckConnection.
  /// </summary>
  private readonly HttpClient _client;
  private readonly string _uri;
  /// <summary>
  /// Passed to ApiResult&lt;T&gt;.Deserialize for every REST reply and used nowhere else in this
  /// class.
  /// </summary>
  private readonly IStringLocalizer _localizer;
  /// <summary>
  /// Receives one Log call per finished operation, carrying the result and its success and failure
  /// texts.
  /// </summary>
  private readonly ILogger _logger;

  public RestApi(ConnectionSettings connectionSettings, IStringLocalizer localizer, ILogger logger)
  {
    // Deconstructs the settings by position, so the order is server address, port, user name,
    // password.
    var (serverIp, serverPort, username, password) = connectionSettings;
    // Builds the Basic credential as user:password in ASCII. Characters outside ASCII become '?'
    // before Base64 encoding, so such a name or password reaches the server altered.
    var bytes = Encoding.ASCII.GetBytes($"{username}:{password}");
    _client = new HttpClient();
    _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(bytes));
    _uri = $"{serverIp}:{serverPort}";
    _logger = logger;
    _localizer = localizer;
  }

  #region Tasks

  /// <summary>
  /// Succeeds only when the service root answers with a success status and the REST path is then
  /// reached through GetMaxAlarmLogIdAsync. A non-success root status throws instead of returning a
  /// failed result, unlike the other operations.
  /// </summary>
  public async Task<IApiResult> CheckConnection(CancellationToken token = default)
  {
    // The doubled braces in this interpolated constant leave a literal {0}, which string.Format
    // below replaces with host:port.
    const string uri = $"http://{{0}}/Access360WcfService/WebServiceApi.svc";
    using var requestMessage = new HttpRequestMessage(HttpMethod.Get, string.Format(uri, _uri));
    // Requests XML from the service root document rather than from a restapi JSON endpoint. Only
    // the status of this reply is checked; its body is never read.
    requestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/xml"));
    var response = await _client.SendAsync(requestMessage, token);
    if (response.IsSuccessStatusCode)
    {
      // GetMaxAlarmLogIdAsync logs its own result, but that result is not inspected here. Only an
      // exception escaping it, such as a cancellation, prevents the success result.
      await GetMaxAlarmLogIdAsync(token);
      return new ApiResult();
    }

    // The status code's enum name becomes the message, so 404 gives "NotFound". The code is also
    // set on the exception's StatusCode.
    throw new HttpRequestException(response.StatusCode.ToString(), null, response.StatusCode);
  }

  public Task<IApiResult> AddEmployeeCustomFieldAsync(string companyName, string employeeId,
    CompanyCustom[] companyCustomField,
    CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public async Task<IApiResult> AddModEmployeeAsync(EmployeeToAddOrMod employee, CancellationToken token = default)
  {
    // Writes dates in the employee as two-digit month, two-digit day and four-digit year,
    // separated by slashes. The reply payload is read as a string.
    var result = await execute<string>("http://{0}/Access360WcfService/WebServiceApi.svc/restapi/AddModEmployee",
      JsonConvert.SerializeObject(employee, new JsonSerializerSettings { DateFormatString = "MM/dd/yyyy" }), token);
    // Uses fixed texts for this operation and returns the same result object the caller would
    // otherwise get from execute.
    _logger.Log(result, "Employee updated", "Failed to update employee");
    return result;
  }

  public async Task<IApiResult> AddUpdateAccessGroupAsync(AccessGroupsToAssignEmployee groups,
    CancellationToken token = default)
  {
    // Reads the reply payload as an int, but returns only the non-generic IApiResult view to the
    // caller.
    var result = await execute<int>("http://{0}/Access360WcfService/WebServiceApi.svc/restapi/AddUpdateAccessGroup",
      JsonConvert.SerializeObject(groups), token);
    _logger.Log(result, "Access group updated", "Failed to update access group");
    return result;
  }

  public async Task<IApiResult> AssignCardAsync(CardToAdd cardInfo, CancellationToken token = default)
  {
    // Uses the same month/day/year date format as AddModEmployeeAsync for dates in the card data.
    var result = await execute<int>("http://{0}/Access360WcfService/WebServiceApi.svc/restapi/AssignCard",
      JsonConvert.SerializeObject(cardInfo, new JsonSerializerSettings { DateFormatString = "MM/dd/yyyy" }),
      token);
    _logger.Log(result, "Card assigned", "Failed to assign card");
    return result;
  }

  public async Task<IApiResult> DeleteCardAllAsync(int companyId, string employeeId, CancellationToken token = default)
  {
    // Anonymous property names become the JSON keys exactly as written, here CompanyId and
    // EmployeeId.
    var result = await execute<int>("http://{0}/Access360WcfService/WebServiceApi.svc/restapi/DeleteCardAll",
      JsonConvert.SerializeObject(new
      {
        CompanyId = companyId,
        EmployeeId = employeeId
      }), token);
    _logger.Log(result, "Employee cards deleted", "Failed to delete employee cards");
    return result;
  }

  public async Task<IApiResult> DeleteCardAsync(string cardNumber, int cardSetID, int branchID,
    CancellationToken token = default)
  {
    // Sends a card number, card set and branch rather than an employee. The JSON key order follows
    // the anonymous object, not the parameter order.
    var result = await execute<int>("http://{0}/Access360WcfService/WebServiceApi.svc/restapi/DeleteCard",
      JsonConvert.SerializeObject(new
      {
        BranchId = branchID,
        CardNumber = cardNumber,
        CardSetId = cardSetID
      }), token);
    _logger.Log(result, "Employee card deleted", "Failed to delete employee card");
    return result;
  }

  public Task<IApiResult> DeleteMobileUserAsync(int companyId, string employeeId, CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public async Task<IApiResult<AlarmLog[]>> GetAlarmlogByCategoryAsync(int branchID, long lastAlarmLogID,
    int categoryId, CancellationToken token = default)
  {
    // Sends three keys, BranchId, LastAlarmLogId and CategoryId. The branchID parameter goes out
    // under the key BranchId.
    var result = await execute<AlarmLog[]>("http://{0}/Access360WcfService/WebServiceApi.svc/restapi/GetAlarmlogByCategory", JsonConvert.SerializeObject(new
    {
      BranchId = branchID,
      LastAlarmLogId = lastAlarmLogID,
      CategoryId = categoryId
    }), token);
    _logger.Log(result, "Alarm log by category received", "Failed to receive alarm log by category");
    return result;
  }

  public async Task<IApiResult<AccessGroup[]>> GetAllAccessGroupAsync(int branchID, CancellationToken token = default)
  {
    var result = await execute<AccessGroup[]>("http://{0}/Access360WcfService/WebServiceApi.svc/restapi/GetAllAccessGroup",
      JsonConvert.SerializeObject(new
      {
        BranchId = branchID
      }), token);
    _logger.Log(result, "Access groups received", "Failed to receive access groups");
    return result;
  }

  public async Task<IApiResult<AttendanceLog[]>> GetAttendanceDataAsync(int companyId, int branchId, string employeeId,
    string empType, long lastUniqueId, CancellationToken token = default)
  {
    // Sends empType under the key EmployeeType and lastUniqueId under LastUniqueID, which uses a
    // capital ID unlike the Id keys elsewhere.
    var result = await execute<AttendanceLog[]>("http://{0}/Access360WcfService/WebServiceApi.svc/restapi/GetAttendanceData", JsonConvert.SerializeObject(new
    {
      CompanyId = companyId,
      BranchId = branchId,
      EmployeeId = employeeId,
      EmployeeType = empType,
      LastUniqueID = lastUniqueId
    }), token);
    _logger.Log(result, "Attendance data received", "Failed to receive attendance data");
    return result;
  }

  public async Task<IApiResult<Branch[]>> GetBranchAndCompanyIDAsync(CancellationToken token = default)
  {
    // The method takes no parameters, so it posts an empty body, which execute still labels
    // application/json.
    var result = await execute<Branch[]>("http://{0}/Access360WcfService/WebServiceApi.svc/restapi/GetBranchAndCompanyID", "", token);
    _logger.Log(result, "Branch and company id received", "Failed to receive branch and company id");
    return result;
  }

  public Task<IApiResult<CardFormatDetails[]>> GetCardSetListAsync(CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public Task<IApiResult<CompanyCustom[]>> GetCompanyCustomFieldAsync(string companyName, CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public async Task<IApiResult<ControllerDetails[]>> GetControllerStatusMultiBranchAsync(string branch, CancellationToken token = default)
  {
    // Sends the branch as a string under the key Branch, the same body shape used by
    // GetDoorStatusAsync and GetInputOutputStatusAsync.
    var result = await execute<ControllerDetails[]>(
      "http://{0}/Access360WcfService/WebServiceApi.svc/restapi/GetControllerStatusMultiBranch",
      JsonConvert.SerializeObject(new { Branch = branch }), token);
    _logger.Log(result, "Controller status of multibranch received", "Failed to receive controller status of multibranch");
    return result;
  }

  public async Task<IApiResult<DoorStatusInfo[]>> GetDoorStatusAsync(string branch, CancellationToken token = default)
  {
    var result = await execute<DoorStatusInfo[]>(
      "http://{0}/Access360WcfService/WebServiceApi.svc/restapi/GetDoorStatus",
      JsonConvert.SerializeObject(new { Branch = branch }), token);
    _logger.Log(result, "Door status received", "Failed to receive door status");
    return result;
  }

  public async Task<IApiResult<EmployeeDetails[]>> GetEmployeeSearchAsync(EmployeeToSearch employee, CancellationToken token = default)
  {
    // Serializes the search object with default settings, so unlike AddModEmployeeAsync no date
    // format is forced.
    var result =
      await execute<EmployeeDetails[]>("http://{0}/Access360WcfService/WebServiceApi.svc/restapi/GetEmployeeSearch",
        JsonConvert.SerializeObject(employee), token);
    _logger.Log(result, "Employee found", "Failed to find employee");
    return result;
  }

  public async Task<IApiResult<IOStatus[]>> GetInputOutputStatusAsync(string branch,
    CancellationToken token = default)
  {
    var result = await execute<IOStatus[]>(
      "http://{0}/Access360WcfService/WebServiceApi.svc/restapi/GetInputOutputStatus",
      JsonConvert.SerializeObject(new { Branch = branch }), token);
    _logger.Log(result, "IO status received", "Failed to receive IO status");
    return result;
  }

  public async Task<IApiResult<long>> GetMaxAlarmLogIdAsync(CancellationToken token = default)
  {
    // CheckConnection also calls this method for its REST check, so this log entry appears on
    // every connection check.
    var result = await execute<long>("http://{0}/Access360WcfService/WebServiceApi.svc/restapi/GetMaxAlarmLogId", "", token);
    _logger.Log(result, "Max alarm log id received", "Failed to receive max alarm log id");
    return result;
  }

  public async Task<IApiResult<Alarm>> GetNextAlarmAsync(long lastAlarmLogID, CancellationToken token = default)
  {
    // Returns a single Alarm rather than an array, and sends only the key LastAlarmLogId.
    var result = await execute<Alarm>("http://{0}/Access360WcfService/WebServiceApi.svc/restapi/GetNextAlarm",
      JsonConvert.SerializeObject(new { LastAlarmLogId = lastAlarmLogID }), token);
    _logger.Log(result, "Next alarm received", "Failed to receive next alarm");
    return result;
  }

  public Task<IApiResult<PendingTaskDetails[]>> GetPendingTaskStatusAsync(string status, int branchId, int companyId,
    string startDate, string endDate, CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public async Task<IApiResult<ReaderHardware[]>> GetReaderHardwareAsync(int branchid, CancellationToken token = default)
  {
    // Uses the key BranchID with a capital D, which differs from the BranchId key used by the
    // other branch-scoped calls.
    var result = await execute<ReaderHardware[]>(
      "http://{0}/Access360WcfService/WebServiceApi.svc/restapi/GetReaderHardware",
      JsonConvert.SerializeObject(new { BranchID = branchid }), token);
    _logger.Log(result, "Hardware readers received", "Failed to receive hardware readers");
    return result;
  }

  public async Task<IApiResult> LockAllDoorsAsync(int companyId, string branchName,
    CancellationToken token = default)
  {
    // Identifies the branch by name rather than by id, together with the company id. The reply
    // payload is read as an int.
    var result = await execute<int>(
      "http://{0}/Access360WcfService/WebServiceApi.svc/restapi/LockAllDoors",
      JsonConvert.SerializeObject(new
      {
        CompanyId = companyId,
        BranchName = branchName
      }), token);
    _logger.Log(result, "All doors locked", "Failed to lock all doors");
    return result;
  }

  public async Task<IApiResult> RemoveAppPrivilegeAsync(int companyId, string employeeId,
    CancellationToken token = default)
  {
    var result = await execute<int>(
      "http://{0}/Access360WcfService/WebServiceApi.svc/restapi/RemoveAppPrivilege",
      JsonConvert.SerializeObject(new
      {
        CompanyId = companyId,
        EmployeeId = employeeId
      }), token);
    _logger.Log(result, "App privilege removed", "Failed to remove app privilege");
    return result;
  }

  public Task<IApiResult> RetryPendingTaskAsync(int taskId, CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public Task<IApiResult> RevokeMobileIDAsync(int companyId, string employeeId,
    CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public Task<IApiResult> SetAppPrivilegeAsync(int companyId, string employeeId, bool appPrivilege, int appCount,
    bool mobileIDPrivilege, int mobileIDcount, string formatName, bool sendMail, CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public async Task<IApiResult> SetDoorStatusAsync(int companyId, string doorName, string branchName,
    DoorStatus taskCode, CancellationToken token = default)
  {
    // Sends TaskCode as the enum's numeric value, so reordering or renumbering DoorStatus changes
    // what the server receives.
    var result = await execute<int>(
      "http://{0}/Access360WcfService/WebServiceApi.svc/restapi/SetDoorStatus",
      JsonConvert.SerializeObject(new
      {
        CompanyId = companyId,
        DoorName = doorName,
        BranchName = branchName,
        TaskCode = (int)taskCode
      }), token);
    _logger.Log(result, "Door status set", "Failed to set door status");
    return result;
  }

  public Task<IApiResult> SetUserAccessAsync(int companyId, string employeeId, int empAction, string empParam,
    int credAction, string credParam, CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public async Task<IApiResult> UnlockAllDoorsAsync(int companyId, string branchName,
    CancellationToken token = default)
  {
    var result = await execute<int>(
      "http://{0}/Access360WcfService/WebServiceApi.svc/restapi/UnlockAllDoors",
      JsonConvert.SerializeObject(new
      {
        CompanyId = companyId,
        BranchName = branchName
      }), token);
    _logger.Log(result, "All doors unlocked", "Failed to unlock all doors");
    return result;
  }

  public Task<IApiResult<InterfaceDetails[]>> GetInterfaceByBranchAsync(int branchId, CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public Task<IApiResult> SetDoorStatusByActionAsync(string branchName, string groupName, DoorAction action, CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public async Task<IApiResult<EmployeeDetails[]>> GetEmployeeDetailsAsync(EmployeeToGet employee, CancellationToken token = default)
  {
    // Has the same reply type as GetEmployeeSearchAsync but posts an EmployeeToGet body to a
    // different endpoint.
    var result = await execute<EmployeeDetails[]>(
      "http://{0}/Access360WcfService/WebServiceApi.svc/restapi/GetEmployeeDetails",
      JsonConvert.SerializeObject(employee), token);
    _logger.Log(result, "Employee details received", "Failed to receive employee details");
    return result;
  }

  public async Task<IApiResult> SetOutputStatusAsync(int companyId, string branchName, string outputName,
    OutputStatus taskCode, CancellationToken token = default)
  {
    // As in SetDoorStatusAsync, sends the OutputStatus enum as its integer value under TaskCode.
    var result = await execute<int>(
      "http://{0}/Access360WcfService/WebServiceApi.svc/restapi/SetOutputStatus",
      JsonConvert.SerializeObject(new
      {
        CompanyId = companyId,
        BranchName = branchName,
        OutputName = outputName,
        TaskCode = (int)taskCode
      }), token);
    _logger.Log(result, "Output status set", "Failed to set output status");
    return result;
  }

  public Task<IApiResult<AlarmLogDetails[]>> GetAlarmLogBySubCategoryAsync(int branchId, long lastAlarmLogId, int categoryId,
    int subCategoryId, CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public Task<IApiResult<UserEventLogDetails[]>> GetUserEventLogsAsync(int branchId, long lastAlarmLogId,
    string consumerRefId, CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  public Task<IApiResult> UpdateProcessedEventAsync(int branchId, long lastAlarmLogId, string consumerRefId,
    CancellationToken token = default)
  {
    throw new NotImplementedException();
  }

  /// <summary>
  /// Shared by every REST operation. req must contain a {0} placeholder for host:port, and body is
  /// sent verbatim as JSON, so callers serialize it first.
  /// </summary>
  private async Task<IApiResult<T>> execute<T>(string req, string body, CancellationToken token)
  {
    // Assigned before the try block so that response can be read in the catch block.
    var response = new HttpResponseMessage();
    try
    {
      var httpContent = new StringContent(body);
      httpContent.Headers.ContentType =
        new MediaTypeHeaderValue("application/json");
      // Sends every operation here as a POST, whether it reads or changes data.
      response = await _client.PostAsync(string.Format(req, _uri), httpContent, token);
      var contents = await response.Content.ReadAsStringAsync(token);
      return ApiResult<T>.Deserialize(_localizer,
        !string.IsNullOrWhiteSpace(contents) ? contents : "{}", response.IsSuccessStatusCode);
    }
    catch (HttpRequestException httpRequestException)
    {
      // Turns only HttpRequestException into a result; cancellation and other exceptions reach the
      // caller. ErrorCode takes the integer status held in response, and Error takes the exception
      // message.
      return new ApiResult<T>()
      {
        ErrorCode = (int)response.StatusCode,
        Error = httpRequestException.Message
      };
    }
  }

  #endregion
}
