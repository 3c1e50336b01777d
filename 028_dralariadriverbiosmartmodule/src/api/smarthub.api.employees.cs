/*
 * Adds employee records to the hub and removes, blocks or unblocks them by id. Every method
 * follows one pattern on the shared client: a typed ApiException<GooglerpcStatus> returns its
 * status message; other ApiExceptions are logged and either re-login and retry once on 401 or
 * return the response body; any other exception returns its message. A reply counts as success
 * only when Status equals Success; otherwise the localized msg_unknown_error text is returned.
 */
using dralaria.driver.biosmart.module.consts;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.biosmart.module.api;

public partial class SmarthubApi : ISmarthubApi {
    /// <summary>
    /// employee.Employee must be set, because its Id is read for logging before the request is
    /// sent.
    /// </summary>
    public async ValueTask<(bool ok, string error)> AddEmployee(Dev_grpcAddEmployeeRequest employee, CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Addition of employee {0} started", employee.Employee.Id);

        // Starts as an empty response and is replaced only by a successful call or retry. Every
        // error path returns or throws first, so the status check below always sees a real reply.
        var result = new Dev_grpcResponse();

        try {
            result = await _client.AddEmployeeAsync(employee, token);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "Addition of employee {0} failed with error - {1}: {2}", employee.Employee.Id, ex.StatusCode, ex.Result.Message);
            return (false, ex.Result.Message);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Addition of employee {0} failed with error - {1}: {2}", employee.Employee.Id, ex.StatusCode, ex.Response);
            // Only one retry is made. Exceptions from LoginAsyncEx or from the second
            // AddEmployeeAsync are raised inside this catch, so they skip the handler below and
            // reach the caller; a non-OK login throws its error text.
            if (ex.StatusCode == 401) {
                var retryResult = await _client.LoginAsyncEx(token);
                var (status, error) = retryResult;
                if (status == System.Net.HttpStatusCode.OK) {
                    result = await _client.AddEmployeeAsync(employee, token);
                }
                else {
                    throw new Exception(error);
                }
            }
            else {
                return (false, ex.Response);
            }
        }
        catch (Exception ex) {
            // Reached only by exceptions from the first call that are neither ApiException type;
            // the message is returned instead of thrown.
            _logger.LogError(BiosmartConsts.LogId, "Addition of employee {0} failed with error: {1}", employee.Employee.Id, ex.Message);
            return (false, ex.Message);
        }

        if (result.Status == Dev_grpcResponseStatus.Success) {
            _logger.LogInformation(BiosmartConsts.LogId, "Addition of employee {0} finished successfully", employee.Employee.Id);
            return (true, string.Empty);
        }
        // Reached when the hub answers without an exception but with a status other than Success;
        // the hub's own detail is not passed on.
        return (false, _localizer["msg_unknown_error"]);
    }

    /// <summary>
    /// Fills the remaining parameters of RemoveEmployeeAsync with empty strings, default values and
    /// an empty byte array, so the id is the only data this request carries.
    /// </summary>
    public async ValueTask<(bool ok, string error)> RemoveEmployee(long employeeId, CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Employee ({0}) removing started", employeeId);

        var result = new Dev_grpcResponse();

        try {
            result = await _client.RemoveEmployeeAsync(employeeId, string.Empty, string.Empty, string.Empty, string.Empty, default, default, string.Empty, new byte[0], default, token);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "Employee ({0}) removing failed with error - {1}: {2}", employeeId, ex.StatusCode, ex.Result.Message);
            return (false, ex.Result.Message);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Employee ({0}) removing failed with error - {1}: {2}", employeeId, ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var retryResult = await _client.LoginAsyncEx(token);
                var (status, error) = retryResult;
                if (status == System.Net.HttpStatusCode.OK) {
                    // Same arguments as the first attempt.
                    result = await _client.RemoveEmployeeAsync(employeeId, string.Empty, string.Empty, string.Empty, string.Empty, default, default, string.Empty, new byte[0], default, token);
                }
                else {
                    throw new Exception(error);
                }
            }
            else {
                return (false, ex.Response);
            }
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "Employee ({0}) removing failed with error: {1}", employeeId, ex.Message);
            return (false, ex.Message);
        }

        if (result.Status == Dev_grpcResponseStatus.Success) {
            _logger.LogInformation(BiosmartConsts.LogId, "Employee ({0}) removing finished successfully", employeeId);
            return (true, string.Empty);
        }
        return (false, _localizer["msg_unknown_error"]);
    }

    /// <summary>
    /// Sends the id with a new, empty Dev_grpcEmployee as the body; the retry after a 401 builds
    /// another empty one.
    /// </summary>
    public async ValueTask<(bool ok, string error)> BlockEmployee(long employeeId, CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Employee ({0}) blocking started", employeeId);

        var result = new Dev_grpcResponse();

        try {
            result = await _client.BlockEmployeeAsync(employeeId, new Dev_grpcEmployee(), token);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "Employee ({0}) blocking failed with error - {1}: {2}", employeeId, ex.StatusCode, ex.Result.Message);
            return (false, ex.Result.Message);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Employee ({0}) blocking failed with error - {1}: {2}", employeeId, ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var retryResult = await _client.LoginAsyncEx(token);
                var (status, error) = retryResult;
                if (status == System.Net.HttpStatusCode.OK) {
                    result = await _client.BlockEmployeeAsync(employeeId, new Dev_grpcEmployee(), token);
                }
                else {
                    throw new Exception(error);
                }
            }
            else {
                return (false, ex.Response);
            }
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "Employee ({0}) blocking failed with error: {1}", employeeId, ex.Message);
            return (false, ex.Message);
        }

        if (result.Status == Dev_grpcResponseStatus.Success) {
            _logger.LogInformation(BiosmartConsts.LogId, "Employee ({0}) blocking finished successfully", employeeId);
            return (true, string.Empty);
        }
        return (false, _localizer["msg_unknown_error"]);
    }

    /// <summary>
    /// Mirrors BlockEmployee through UnblockEmployeeAsync: the same empty body, the same single
    /// retry and the same (ok, error) outcomes.
    /// </summary>
    public async ValueTask<(bool ok, string error)> UnblockEmployee(long employeeId, CancellationToken token) {
        _logger.LogDebug(BiosmartConsts.LogId, "Employee ({0}) unblocking started", employeeId);

        var result = new Dev_grpcResponse();

        try {
            result = await _client.UnblockEmployeeAsync(employeeId, new Dev_grpcEmployee(), token);
        }
        catch (ApiException<GooglerpcStatus> ex) {
            _logger.LogError(BiosmartConsts.LogId, "Employee ({0}) unblocking failed with error - {1}: {2}", employeeId, ex.StatusCode, ex.Result.Message);
            return (false, ex.Result.Message);
        }
        catch (ApiException ex) {
            _logger.LogError(BiosmartConsts.LogId, "Employee ({0}) unblocking failed with error - {1}: {2}", employeeId, ex.StatusCode, ex.Response);
            if (ex.StatusCode == 401) {
                var retryResult = await _client.LoginAsyncEx(token);
                var (status, error) = retryResult;
                if (status == System.Net.HttpStatusCode.OK) {
                    result = await _client.UnblockEmployeeAsync(employeeId, new Dev_grpcEmployee(), token);
                }
                else {
                    throw new Exception(error);
                }
            }
            else {
                return (false, ex.Response);
            }
        }
        catch (Exception ex) {
            _logger.LogError(BiosmartConsts.LogId, "Employee ({0}) unblocking failed with error: {1}", employeeId, ex.Message);
            return (false, ex.Message);
        }

        if (result.Status == Dev_grpcResponseStatus.Success) {
            _logger.LogInformation(BiosmartConsts.LogId, "Employee ({0}) unblocking finished successfully", employeeId);
            return (true, string.Empty);
        }
        return (false, _localizer["msg_unknown_error"]);
    }
}
