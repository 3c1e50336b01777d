/*
 * Manages people on an access-control device through JSON requests sent over the device SDK. It
 * keeps repository links that map local person Uids to the device's employee numbers for each
 * device serial. Create and Update build a device user record through createHikUser and
 * createRightPlan, send it over a long connection and take the first DATA callback as the device's
 * verdict; a successful create stores the link. Per-person deletion resolves links first and
 * removes them only after the device confirms, while full deletion is one request whose outcome is
 * polled through GetUserDeletionProgress. Reads use a paged search that issues one request per
 * page as the caller enumerates.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.extensions;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.driver.hikvision.acs.module.models;
using dralaria.lib.driver.utility;
using dralaria.primitives.server.exceptions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace dralaria.driver.hikvision.acs.module.api;

internal class PersonApi : BaseApi, IPersonApi
{
    /// <summary>
    /// Holds person links (person Uid to device employee number) and time-zone links (local
    /// timezone Uid to device plan template number), both keyed by device serial.
    /// </summary>
    readonly IHikvisionRepository _repository;

    public PersonApi(IConnectionContext context, IHikvisionRepository repository, IStringLocalizer localizer, ILogger logger)
        : base(context, localizer, logger) {
        _repository = repository;
    }

    /// <summary> Uploads a person to the device. </summary>
    public Task<ApiResult> Create(Person person, [NotNull] string employeeNo, IEnumerable<IDoorUnit> doorUnits, CancellationToken token) {
        // No connection is passed, so create opens its own long connection and disposes it when
        // the call ends.
        return create(person, employeeNo, doorUnits, token);
    }

    /// <summary> Uploads a collection of people to the device. </summary>
    public async IAsyncEnumerable<ApiResult<Person>> Create(IEnumerable<Person> people, IEnumerable<IDoorUnit> doorUnits,
        [EnumeratorCancellation] CancellationToken token) {
        // Because this is an async iterator, the connection is only set up, and the exception
        // below only thrown, when the caller first advances the enumeration.
        var connection = setupISAPIConnection<UserInfoWrapper>("POST /ISAPI/AccessControl/UserInfo/Record?format=json", 2550);
        if (connection == null) {
            _logger.LogError(DriverConsts.LogId, "[{0}] Person upload failed. Connection setup result is null. Serial: {serial}",
                nameof(PersonApi), _context.DeviceSerial);
            throw new CoreException("Connection setup result is null");
        }

        try {
            foreach (Person person in people) {
                // Each person gets a fresh employee number from the repository for this device
                // serial before its upload is attempted.
                var employeeNo = await _repository.GetNextPersonId(_context.DeviceSerial, token);
                var apiResult = await create(person, employeeNo, doorUnits, token);
                // One result per input person is produced in input order, each paired with its
                // person, so the caller can match failures to people while the upload is still
                // running.
                yield return ApiResult<Person>.CreateFrom(apiResult, person);
            }
        } finally {
            // This runs when the enumeration finishes, throws, or is disposed early by the
            // consumer.
            connection.Dispose();
        }
    }

    /// <summary> Updates a person on the device. </summary>
    public async Task<ApiResult> Update(Person person, IEnumerable<IDoorUnit> doorUnits, CancellationToken token) {
        // The device only knows the employee number, so the stored link is needed to address the
        // existing record; with no link the method fails without contacting the device.
        var link = await _repository.GetLink<HikPersonLink>(c => c.PeopleLinks, _context.DeviceSerial, p => p.InnerId == person.Uid, token);
        if (link == null) {
            _logger.LogError(DriverConsts.LogId, "[{0}] Person link not found. Uid: {uid}. Serial: {serial}",
                nameof(PersonApi), person.Uid, _context.DeviceSerial);

            return ApiResult.Failure();
        }

        // This connection is checked inside the try, so the finally block below must tolerate a
        // null connection.
        var connection = setupISAPIConnection<UserInfoWrapper>("PUT /ISAPI/AccessControl/UserInfo/Modify?format=json", 2550);
        try {
            if (connection == null) {
                _logger.LogError(DriverConsts.LogId, "[{0}] Person update failed. Connection setup result is null. Serial: {serial}",
                    nameof(PersonApi), _context.DeviceSerial);

                return ApiResult.Failure();
            }

            // Reusing link.OuterId as the employee number makes the device modify the existing
            // record rather than add a new one.
            var createResult = await createHikUser(person, link.OuterId, doorUnits, token);
            if (!createResult.IsSuccess) {
                // CreateFrom carries the validation error, such as an unsupported verify type or a
                // bad PIN length, through to the caller.
                return ApiResult.CreateFrom(createResult);
            }

            var request = new UserInfoWrapper {
                UserInfo = createResult.Data,
            };

            // Only the first DATA callback is evaluated; other callback types are skipped, and if
            // no DATA arrives the method reports failure.
            await foreach (var response in connection.SendAndWaitCallback(request, token)) {
                if (response.DwType == NetSDKCallbackTypesEnum.DATA) {
                    // The callback buffer lives in unmanaged memory, so exactly DwBufLen bytes are
                    // copied into a managed array before being decoded as text and parsed as JSON.
                    var buffer = new byte[(int)response.DwBufLen];
                    Marshal.Copy(response.LpBuffer, buffer, 0, buffer.Length);
                    var raw = buffer.ByteArrayToString();
                    var statusResponse = JsonSerializer.Deserialize<ResponseStatus>(raw);
                    if (statusResponse == null) {
                        _logger.LogError(DriverConsts.LogId, "[{0}] Person update failed. Response deserialization result is null. Uid: {uid}. Serial: {serial}. {response}",
                            nameof(PersonApi), person.Uid, _context.DeviceSerial, raw);

                        return ApiResult.Failure();
                    }

                    if (!statusResponse.StatusCode.IsSuccess()) {
                        _logger.LogError(DriverConsts.LogId, "[{0}] Person update response is not successful. Uid: {uid}. Serial: {serial}. {response}. ",
                            nameof(PersonApi), person.Uid, _context.DeviceSerial, statusResponse);

                        return ApiResult.Failure();
                    }

                    return ApiResult.Success();
                }
            }

            _logger.LogError(DriverConsts.LogId, "[{0}] Person update failed. No response received. Uid: {uid}. Serial: {serial}",
                nameof(PersonApi), person.Uid, _context.DeviceSerial);
        } finally {
            // Null-conditional because the connection may have failed to set up.
            connection?.Dispose();
        }

        // Reached only when the callback stream ended without any DATA callback.
        return ApiResult.Failure();
    }

    /// <summary> Deletes a people from the device database. </summary>
    public async Task<ApiResult> DeleteWithLinkedData(IEnumerable<Person> people, CancellationToken token) {
        // People without a stored link are skipped, since there is no employee number to send for
        // them.
        var links = new List<HikPersonLink>();
        foreach (var person in people) {
            var link = await _repository.GetLink<HikPersonLink>(c => c.PeopleLinks, _context.DeviceSerial, p => p.InnerId == person.Uid, token);
            if (link != null) {
                links.Add(link);
            }
        }

        // When no person has a link, nothing is sent to the device and the call still counts as a
        // success.
        if (links.Count == 0) {
            return ApiResult.Success();
        }

        // Deletion is by employee number: each link's OuterId becomes one list entry, so the
        // request covers exactly the linked people.
        var request = new UserInfoDetailWrapper {
            UserInfoDetail = new UserInfoDetail {
                Mode = DeletingMode.ByEmployeeNumber,
                EmployeeNoList = links
                    .Select(l => new EmployeeNoItem {
                        EmployeeNo = l.OuterId,
                    })
                    .ToList(),
            }
        };

        var response = ISAPIPutOrPost("PUT /ISAPI/AccessControl/UserInfoDetail/Delete?format=json", request, token);
        if (!response.IsSuccess) {
            // On a transport failure the SDK's last error code is read right away so it is logged
            // before another SDK call can replace it.
            var hikError = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] People deletion failed. SDK error: {error}. Serial: {serial}",
                nameof(PersonApi), hikError, _context.DeviceSerial);

            return ApiResult.Failure();
        }

        if (!response.Data.StatusCode.IsSuccess()) {
            _logger.LogError(DriverConsts.LogId, "[{0}] People deletion response is not successful: {response}",
                nameof(PersonApi), response);

            return ApiResult.Failure();
        }

        // Links are removed only after the device confirms the deletion, so a failed request
        // leaves every link in place for a retry.
        foreach (var link in links) {
            await _repository.DeleteLink<HikPersonLink>(c => c.PeopleLinks, link, token);
        }

        return ApiResult.Success();
    }

    /// <summary> Deletes all people without deleting their links. </summary>
    public async Task<ApiResult> StartDeletingAllUserWithLinkedData(CancellationToken token) {
        // Mode All needs no employee list; the device deletes every user, and this method only
        // reports whether the request was accepted, not whether deletion finished.
        var request = new UserInfoDetailWrapper {
            UserInfoDetail = new UserInfoDetail {
                Mode = DeletingMode.All,
            }
        };

        var response = ISAPIPutOrPost("PUT /ISAPI/AccessControl/UserInfoDetail/Delete?format=json", request, token);
        if (!response.IsSuccess) {
            var hikError = HikSDK.NET_DVR_GetLastError().ToString();
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to remove people with linked data. SDK error: {error}. Serial: {serial}",
                nameof(PersonApi), hikError, _context.DeviceSerial);

            return ApiResult.Failure();
        }

        if (!response.Data.StatusCode.IsSuccess()) {
            _logger.LogError(DriverConsts.LogId, "[{0}] Remove people response is not successful. Serial: {serial}. {response}",
                nameof(PersonApi), _context.DeviceSerial, response);

            return ApiResult.Failure();
        }

        return ApiResult.Success();
    }

    /// <summary> Gets the status of people deletion. </summary>
    public async Task<ApiResult<DeletingStatus>> GetUserDeletionProgress(CancellationToken token) {
        // The connection is disposed by the using declaration on every return path, including the
        // early failure return.
        using var connection = setupISAPIConnection<string>("GET /ISAPI/AccessControl/UserInfoDetail/DeleteProcess?format=json", 2550);
        if (connection == null) {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to remove people with linked data. Connection setup result is null. Serial: {serial}",
                nameof(PersonApi), _context.DeviceSerial);

            return ApiResult<DeletingStatus>.Failure();
        }

        // The request line is copied into unmanaged ANSI memory for the SDK; the deferred
        // FreeHGlobal releases it when the method exits.
        var bufferSize = (uint)"GET /ISAPI/AccessControl/UserInfoDetail/DeleteProcess?format=json".Length;
        var inBuffer = Marshal.StringToHGlobalAnsi("GET /ISAPI/AccessControl/UserInfoDetail/DeleteProcess?format=json");
        using var freeInBuffer = Defer.Make(() => Marshal.FreeHGlobal(inBuffer));

        // the operation can have a long delay before the device start to respond
        using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        // The linked source cancels after 30 seconds or when the caller's token cancels, whichever
        // happens first.
        cts.CancelAfter(TimeSpan.FromSeconds(30));

        await foreach (var sdkResponse in connection.SendAndWaitCallback(inBuffer, bufferSize, LongCfgSendDataTypesEnum.ENUM_SEND_JSON_DATA, cts.Token)) {
            _logger.LogDebug(DriverConsts.LogId, "[{0}][{1}] Callback received: {3}. Serial: {serial}",
                nameof(PersonApi), nameof(StartDeletingAllUserWithLinkedData), sdkResponse.DwType.ToString(), _context.DeviceSerial);

            // The first DATA, PROGRESS, or recognised STATUS callback decides the result; STATUS
            // callbacks with other codes and callbacks of other types are skipped and the loop
            // waits for the next one.
            switch (sdkResponse.DwType) {
                case NetSDKCallbackTypesEnum.DATA: {
                    // A null here covers both a body that failed to deserialize and a body with no
                    // status.
                    var status = sdkResponse.GetData<UserInfoDetailDeleteProcessWrapper>()?.UserInfoDetailDeleteProcess.Status;
                    if (status == null) {
                        _logger.LogError(DriverConsts.LogId, "[{0}][{1}] Failed to get people deletion status. Response deserialization result is null. Serial: {serial}",
                            nameof(PersonApi), nameof(StartDeletingAllUserWithLinkedData), _context.DeviceSerial);

                        return ApiResult<DeletingStatus>.Failure();
                    }

                    _logger.LogDebug(DriverConsts.LogId, "[{0}][{1}] People deletion status: {2}. Serial: {serial}",
                        nameof(PersonApi), nameof(StartDeletingAllUserWithLinkedData), status, _context.DeviceSerial);

                    if (status == DeletingStatus.Failed) {
                        _logger.LogError(DriverConsts.LogId, "[{0}][{1}] Failed to remove people with linked data. Deleting status is Failed. Serial: {serial}",
                            nameof(PersonApi), nameof(StartDeletingAllUserWithLinkedData), _context.DeviceSerial);
                    }

                    // A Failed status is still returned as a successful call carrying the value
                    // Failed, so the caller reads the device's state from the value rather than
                    // from IsSuccess.
                    return ApiResult.Success<DeletingStatus>(status.Value);
                }
                case NetSDKCallbackTypesEnum.STATUS: {
                    var callbackBuffer = new byte[sdkResponse.DwBufLen];
                    Marshal.Copy(sdkResponse.LpBuffer, callbackBuffer, 0, (int)sdkResponse.DwBufLen);
                    // The first four bytes of a STATUS callback are read as a 32-bit status code
                    // in machine byte order.
                    var callbackStatus = (CallbackStatus)BitConverter.ToUInt32(callbackBuffer[..4], 0);
                    _logger.LogDebug(DriverConsts.LogId, "[{0}][{1}] Callback status: {2}. DwBufLen: {bufLen}. Buffer: {buffer}. Serial: {serial}",
                        nameof(PersonApi), nameof(StartDeletingAllUserWithLinkedData), callbackStatus,
                        sdkResponse.DwBufLen, string.Join(", ", callbackBuffer), _context.DeviceSerial);

                    switch (callbackStatus) {
                        case CallbackStatus.FAILED:
                            if (sdkResponse.DwBufLen >= 8) {
                                // When the buffer holds at least 8 bytes, bytes 4 to 7 carry the
                                // device error code, which is only logged; for example a 12-byte
                                // buffer yields both the status and the error code.
                                var errorCode = (ErrorsEnum)BitConverter.ToUInt32(callbackBuffer, 4);
                                _logger.LogError(DriverConsts.LogId, "[{0}][{1}] Failed to remove people with linked data. Callback status is Failed. Error: {error} Serial: {serial}",
                                    nameof(PersonApi), nameof(StartDeletingAllUserWithLinkedData), errorCode, _context.DeviceSerial);
                            }
                            else {
                                _logger.LogError(DriverConsts.LogId, "[{0}][{1}] Failed to remove people with linked data. Callback status is Failed. Serial: {serial}",
                                    nameof(PersonApi), nameof(StartDeletingAllUserWithLinkedData), _context.DeviceSerial);
                            }

                            return ApiResult<DeletingStatus>.Failure();
                        case CallbackStatus.SUCCESS:
                            // A STATUS SUCCESS callback maps to a finished deletion, PROCESSING to
                            // one still running, so callers can keep polling until the status
                            // leaves Processing.
                            return ApiResult.Success(DeletingStatus.Success);
                        case CallbackStatus.PROCESSING:
                            return ApiResult.Success(DeletingStatus.Processing);
                        default:
                            break;
                    }

                    break;
                }
                case NetSDKCallbackTypesEnum.PROGRESS: {
                    return ApiResult.Success(DeletingStatus.Processing);
                }
            }
        }

        // Reached when the callback stream ends or times out without a deciding callback.
        return ApiResult<DeletingStatus>.Failure();
    }

    /// <summary> Gets the count of people on the device. </summary>
    public ApiResult<int> GetCount(CancellationToken token) {
        // This is a synchronous request; on success the device's user number is returned as the
        // count.
        var response = ISAPIGet<UserInfoCountWrapper>("GET /ISAPI/AccessControl/UserInfo/Count?format=json", token);
        if (!response.IsSuccess) {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get users count. Serial: {serial}",
                nameof(PersonApi), _context.DeviceSerial);

            return ApiResult<int>.Failure();
        }

        return ApiResult.Success(response.Data.UserInfoCount.UserNumber);
    }

    /// <summary> Gets a user from the device. </summary>
    public ApiResult<UserInfo> Get(string employeeNo, CancellationToken token) {
        // A fresh SearchID marks a new search session; MaxResults 1 with a single employee number
        // asks for just that user.
        var condition = new UserInfoSearchCond {
            SearchID = Guid.NewGuid().ToString("N"),
            SearchResultPosition = 0,
            MaxResults = 1,
            EmployeeNoList = new List<EmployeeNoItem> { new EmployeeNoItem { EmployeeNo = employeeNo } },
        };

        // search is lazy, so First sends only the first page request and never asks for more.
        var callResult = search(condition, token).First();
        if (!callResult.IsSuccess) {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to get person from device. EmployeeNo: {number}. Serial: {serial}",
                nameof(PersonApi), employeeNo, _context.DeviceSerial);
            
            return ApiResult<UserInfo>.Failure();
        }

        // When the device reports no match the page is empty, so this succeeds with a default user
        // value; callers must check for it.
        return ApiResult.Success(callResult.Data.FirstOrDefault());
    }

    /// <summary> Gets all users from the device. Iterate through the results. </summary>
    /// <returns> An enumerable of results with a chunk of user data (maximum 10 users at a time). </returns>
    public IEnumerable<ApiResult<UserInfo[]>> GetAll(CancellationToken token) {
        // Ten users per page matches the chunk size stated in the summary; the search starts at
        // position 0.
        var condition = new UserInfoSearchCond {
            SearchID = Guid.NewGuid().ToString("N"),
            SearchResultPosition = 0,
            MaxResults = 10,
        };

        // Nothing is sent until the caller enumerates, and each further step sends one more page
        // request.
        return search(condition, token);
    }

    /// <summary>
    /// Pages through the device search: the condition object itself is advanced between pages, so
    /// the caller's condition is changed as results are read.
    /// </summary>
    private IEnumerable<ApiResult<UserInfo[]>> search(UserInfoSearchCond condition, CancellationToken token) {
        var requestBody = new UserInfoSearchCondWrapper {
            UserInfoSearchCond = condition,
        };

        while (true) {
            // Cancellation is checked before each page request and surfaces as an
            // OperationCanceledException thrown to the enumerating caller.
            token.ThrowIfCancellationRequested();
            var response = ISAPIPutOrPost<UserInfoSearchCondWrapper, UserInfoSearchWrapper>("POST /ISAPI/AccessControl/UserInfo/Search?format=json", requestBody, token);
            if (!response.IsSuccess) {
                // A failed request yields one failure result and ends the sequence, so the pages
                // already yielded stay valid but no more follow.
                yield return ApiResult<UserInfo[]>.Failure();
                yield break;
            }

            // NoMatch ends the search with one empty success page, so callers always receive at
            // least one result.
            if (response.Data.UserInfoSearch.ResponseStatusStrg == SearchStatus.NoMatch) {
                yield return ApiResult.Success(Array.Empty<UserInfo>());
                yield break;
            }

            var results = response.Data.UserInfoSearch.UserInfo.ToArray();
            yield return ApiResult.Success(results);
            // Ok marks the last page; any other status means more results remain and the loop
            // requests the next page.
            if (response.Data.UserInfoSearch.ResponseStatusStrg == SearchStatus.Ok) {
                yield break;
            }

            // The position advances by the number of users actually returned; for example, a first
            // page of 10 moves the position from 0 to 10 and the next request starts there.
            requestBody.UserInfoSearchCond.SearchResultPosition += response.Data.UserInfoSearch.UserInfo.Count;
            // Each follow-up page is sent with a new SearchID.
            requestBody.UserInfoSearchCond.SearchID = Guid.NewGuid().ToString("N");
        }
    }

    /// <summary>
    /// Uploads one user and records its link. A connection passed in is used and left open for its
    /// owner, while one created here is disposed in the finally block; a failed setup throws
    /// CoreException rather than returning a failure.
    /// </summary>
    private async Task<ApiResult> create(Person person, [NotNull] string employeeNo, IEnumerable<IDoorUnit> doorUnits, CancellationToken token,
        IISAPILongConnection<UserInfoWrapper>? connection = null) {
        var needCloseConnection = false;
        if (connection == null) {
            connection = setupISAPIConnection<UserInfoWrapper>("POST /ISAPI/AccessControl/UserInfo/Record?format=json", 2550);
            if (connection == null) {
                _logger.LogError(DriverConsts.LogId, "[{0}] Failed to create person. Connection setup result is null. Serial: {serial}",
                    nameof(PersonApi), _context.DeviceSerial);

                throw new CoreException("Connection setup result is null");
            }

            needCloseConnection = true;
        }

        try {
            var createResult = await createHikUser(person, employeeNo, doorUnits, token);

            if (!createResult.IsSuccess) {
                // Only the validation error is returned; nothing is sent to the device when the
                // user record cannot be built.
                return ApiResult.Failure(createResult.Error);
            }

            var request = new UserInfoWrapper {
                UserInfo = createResult.Data,
            };

            await foreach (var response in connection.SendAndWaitCallback(request, token)) {
                if (response.DwType == NetSDKCallbackTypesEnum.DATA) {
                    var statusResponse = response.GetData<ResponseStatus>();
                    if (statusResponse == null) {
                        _logger.LogError(DriverConsts.LogId, "[{0}] Failed to create person. Response deserialization result is null. Uid: {uid}. Serial: {serial}",
                            nameof(PersonApi), person.Uid, _context.DeviceSerial);

                        return ApiResult.Failure();
                    }

                    if (!statusResponse.StatusCode.IsSuccess()) {
                        _logger.LogError(DriverConsts.LogId, "[{0}] Person creation response is not successful. Uid: {uid}. Serial: {serial}. {response}. ",
                            nameof(PersonApi), person.Uid, _context.DeviceSerial, statusResponse);

                        return ApiResult.Failure();
                    }

                    // The link maps the local Uid to the employee number that was actually sent,
                    // so later Update and DeleteWithLinkedData calls can address this device
                    // record.
                    var link = new HikPersonLink {
                        InnerId = person.Uid,
                        OuterId = request.UserInfo.EmployeeNo,
                        SerialNumber = _context.DeviceSerial,
                    };

                    // The link is stored only after the device reports success, so a rejected
                    // upload leaves no link behind.
                    await _repository.UpdateLink<HikPersonLink, string>(c => c.PeopleLinks, link, token);
                    return ApiResult.Success();
                }
            }

            // Reached when no DATA callback arrived; the result is a failure and no link is
            // stored.
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to create person. Serial: {serial}",
                nameof(PersonApi), _context.DeviceSerial);
        }
        finally {
            if (needCloseConnection) {
                connection.Dispose();
            }
        }

        return ApiResult.Failure();
    }
    
    /// <summary>
    /// Builds the device user record from a person; it fails with a localized message when the
    /// verify type is unsupported or the PIN length is out of range, and otherwise succeeds.
    /// </summary>
    private async Task<ApiResult<UserInfo>> createHikUser(Person person, string employeeNo, IEnumerable<IDoorUnit> doorUnits, CancellationToken token) {
        // Validity is enabled only for an unblocked person with a begin or expiry time. For
        // example, with Begin null and Expired set, Enable is true, the begin time is the current
        // local time, and the end time is the expiry; with neither set, Enable is false and the
        // end is the SDK's maximum date.
        var user = new UserInfo {
            EmployeeNo = employeeNo,
            Name = person.Bio.ToString(),
            UserType = UserType.Normal,
            Valid = new EffectivePeriod {
                Enable = (!person.Properties.IsBlocked) && (person.Properties.Begin != null || person.Properties.Expired != null),
                BeginTime = (person.Properties.Begin ?? DateTime.Now).ToString("yyyy-MM-ddTHH:mm:ss"),
                EndTime = (person.Properties.Expired ?? SDKConsts.SDK_DATE_TIME_MAX).ToString("yyyy-MM-ddTHH:mm:ss"),
            },
        };

        // The device user type comes from an additional parameter only when it is stored as a
        // boxed int; any other value or a missing key gives Normal.
        if (person.AdditionalParams.TryGetValue("hikvision_user_type", out var typeObj) && typeObj is int type) {
            user.UserType = (UserType)type;
        }
        else {
            user.UserType = UserType.Normal;
        }

        // A blocked person gets no right plan and no door rights, so the device grants no door
        // access even though the record exists.
        if (!person.Properties.IsBlocked) {
            user.RightPlan = await createRightPlan(person, doorUnits, token);
            // DoorRight lists the door numbers from the plan joined by commas in plan order; for
            // example doors 1 and 3 give "1,3", and repeats are not removed.
            user.DoorRight = string.Join(',', user.RightPlan.Select(p => p.DoorNo));
        }

        if (person.AdditionalParams.TryGetValue("hikvision_verify_type", out var verifyObj) && verifyObj is int verifyValue) {
            // Values of zero or below leave the verify mode unset; a positive value must appear
            // among the device's reported verify methods.
            if (verifyValue > 0) {
                if (!_context.DeviceAbilities.VerifyMethods.Contains((VerifyMethod)verifyValue)) {
                    return ApiResult<UserInfo>.Failure(_localizer["unsupported_verify_type"]);
                }

                user.UserVerifyMode = (UserVerifyMode)verifyValue;
            }
        }

        // Only the first PIN identifier is used; any others are ignored.
        var pin = person.AccessData.Identifiers.OfType<Identifier<Pin>>().FirstOrDefault();
        if (pin != default) {
            // The PIN must be 4 to 8 characters inclusive; for example "123" or "123456789" is
            // rejected, while "1234" is accepted.
            if (pin.Id.Code.Length < 4 || pin.Id.Code.Length > 8) {
                return ApiResult<UserInfo>.Failure(_localizer["pin_length_limitation"]);
            }

            user.Password = pin.Id.Code;
        }

        return ApiResult.Success(user);
    }

    /// <summary>
    /// Maps a person's access levels onto the given doors, pairing each door number with the device
    /// plan template linked to a timezone; the result may be empty.
    /// </summary>
    private async Task<List<RightPlanItem>> createRightPlan(Person person, IEnumerable<IDoorUnit> doorUnits, CancellationToken token) {
        var rightPlan = new List<RightPlanItem>();

        // person has full access
        if (person.AccessData.Levels.Any(l => l.IsEverywhere())) {
            // Any level granting access everywhere overrides all other levels: every door gets the
            // Always timezone's template, and a missing Always link throws instead of producing
            // partial rights.
            var alwaysLink = await _repository.GetLink<HikTimeZoneLink>(c => c.TimeZoneLinks,
                _context.DeviceSerial, tz => tz.InnerId == Timezone.Always.Uid, token);
            if (alwaysLink == null) {
                throw new InvalidOperationException("\"Always\" timezone link not found");
            }

            foreach (var door in doorUnits) {
                var planItem = new RightPlanItem {
                    DoorNo = door.Number,
                    PlanTemplateNo = alwaysLink.OuterId.ToString(),
                };

                rightPlan.Add(planItem);
            }
        } else {
            foreach (var ap in person.AccessData.Levels.SelectMany(l => l.AccessPoints)) {
                // Access points are matched to doors by Uid; points on doors not in doorUnits are
                // skipped.
                var door = doorUnits.FirstOrDefault(d => d.Uid == ap.Uid);
                if (door == null) {
                    continue;
                }

                var timezoneLink = await _repository.GetLink<HikTimeZoneLink>(c => c.TimeZoneLinks,
                    _context.DeviceSerial, tz => tz.InnerId == ap.Timezone.Uid, token);
                // A timezone never linked to this device is skipped, so that access point grants
                // nothing rather than failing the upload.
                if (timezoneLink == null) {
                    continue;
                }

                var planItem = new RightPlanItem {
                    DoorNo = door.Number,
                    PlanTemplateNo = timezoneLink.OuterId.ToString(),
                };

                rightPlan.Add(planItem);
            }
        }

        return rightPlan;
    }
}
