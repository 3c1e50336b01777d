/*
 * Declares the asynchronous operations of a BioStar server client: session login and logout,
 * version lookup, device and door search and status, door commands, event and audit search, and
 * creation, lookup and deletion of users, user groups, access groups, access levels and schedules.
 * Every method takes an optional CancellationToken. LoginAsync receives its own base URL, separate
 * from the settable BaseUrl property. The interface itself does not enforce that a session exists
 * before other calls are made.
 */
using dralaria.driver.suprema.module.api.models;
using dralaria.driver.suprema.module.api.models.access;
using dralaria.driver.suprema.module.api.models.schedules;
using dralaria.driver.suprema.module.api.models.status;
using dralaria.driver.suprema.module.api.models.users;

namespace dralaria.driver.suprema.module.api.client;

/// <summary>
/// BioStar client interface.
/// </summary>
public interface IBioStarClient
{
    /// <summary>
    /// Read-only on the interface: callers can read the session identifier but cannot assign it.
    /// </summary>
    string SessionId { get; }

    /// <summary>
    /// Base URL including scheme, host and optional port.
    /// </summary>
    string BaseUrl { get; set; }

    /// <summary>
    /// Establishes a session against the BioStar server.
    /// </summary>
    Task<LoginResponse> LoginAsync(string baseUrl, LoginRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Terminates the session if currently logged in.
    /// </summary>
    Task LogoutAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the parsed BioStar version descriptor.
    /// </summary>
    Task<BioStarVersionInfo> GetVersionInfoAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Paged device search.
    /// </summary>
    Task<DeviceSearchResponse> SearchDevicesAsync(DeviceSearchRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Paged door search.
    /// </summary>
    Task<DoorSearchResponse> SearchDoorsAsync(DoorSearchRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the status of doors.
    /// </summary>
    Task<DoorStatusResponse> GetDoorStatusAsync(DoorStatusRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike GetDoorStatusAsync, this takes no request object, so its parameters cannot narrow it
    /// to chosen doors.
    /// </summary>
    Task<DoorStatusV2Response> GetDoorStatusV2Async(CancellationToken cancellationToken = default);

    /// <summary>
    /// Device counterpart of GetDoorStatusV2Async, likewise without a request parameter.
    /// </summary>
    Task<DeviceStatusV2Response> GetDeviceStatusV2Async(CancellationToken cancellationToken = default);

    /// <summary>
    /// The five door commands share the same DoorCommandRequest input and the generic
    /// BioStarApiResponse result, so a caller can send any of them through one code path.
    /// </summary>
    Task<BioStarApiResponse> LockDoorAsync(DoorCommandRequest request, CancellationToken cancellationToken = default);

    Task<BioStarApiResponse> UnlockDoorAsync(DoorCommandRequest request, CancellationToken cancellationToken = default);

    Task<BioStarApiResponse> OpenDoorAsync(DoorCommandRequest request, CancellationToken cancellationToken = default);

    Task<BioStarApiResponse> ReleaseDoorAsync(DoorCommandRequest request, CancellationToken cancellationToken = default);

    Task<BioStarApiResponse> ClearDoorAlarmAsync(DoorCommandRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Paged event log search.
    /// </summary>
    Task<EventSearchResponse> SearchEventsAsync(EventSearchRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Users are addressed by string ids, the same form as ApiConsts.PROTECTED_USER_ID.
    /// </summary>
    Task<UserResponse> GetUserAsync(string userId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gives callers an id from the server to use when building a CreateUserRequest.
    /// </summary>
    Task<NextUserIdResponse> GetNextUserIdAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Create takes only the request body, while update and delete take the user id as a separate
    /// argument.
    /// </summary>
    Task<BioStarApiResponse> CreateUserAsync(CreateUserRequest request, CancellationToken cancellationToken = default);
    Task<BioStarApiResponse> UpdateUserAsync(string userId, UpdateUserRequest request, CancellationToken cancellationToken = default);
    Task<BioStarApiResponse> DeleteUserAsync(string userId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the ids as one string that is already joined rather than a collection, so the caller
    /// chooses the joining and how many ids go in each call.
    /// </summary>
    Task<BioStarApiResponse> DeleteUsersAsync(string userIdsJoined, CancellationToken cancellationToken = default);

    /// <summary>
    /// Each delete by id returns only the generic BioStarApiResponse, with no typed payload.
    /// </summary>
    Task<BioStarApiResponse> DeleteAccessGroupAsync(string id, CancellationToken cancellationToken = default);
    Task<BioStarApiResponse> DeleteAccessLevelAsync(string id, CancellationToken cancellationToken = default);
    Task<BioStarApiResponse> DeleteScheduleAsync(string id, CancellationToken cancellationToken = default);
    Task<BioStarApiResponse> DeleteUserGroupAsync(string id, CancellationToken cancellationToken = default);

    /// <summary>
    /// The request carries the filters and paging, and the result is the shared UserListResponse
    /// type.
    /// </summary>
    Task<UserListResponse> SearchUsersAdvanceAsync(UserAdvanceSearchRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Both parameterless user-group calls return the same response type, and neither accepts
    /// paging input.
    /// </summary>
    Task<UserGroupSearchResponse> ListUserGroupsAsync(CancellationToken cancellationToken = default);
    Task<UserGroupSearchResponse> SearchUserGroupsAsync(CancellationToken cancellationToken = default);
    Task<CreateUserGroupResponse> CreateUserGroupAsync(CreateUserGroupRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Create calls for access groups, access levels and schedules each return their own typed
    /// response, unlike the delete calls above.
    /// </summary>
    Task<CreateAccessGroupResponse> CreateAccessGroupAsync(CreateAccessGroupRequest request, CancellationToken cancellationToken = default);
    Task<CreateAccessLevelResponse> CreateAccessLevelAsync(CreateAccessLevelRequest request, CancellationToken cancellationToken = default);
    Task<CreateScheduleResponse> CreateScheduleAsync(CreateScheduleRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Access groups can be searched or fetched by id, while access levels can only be fetched by
    /// id here.
    /// </summary>
    Task<AccessGroupSearchResponse> SearchAccessGroupsAsync(AccessGroupSearchRequest request, CancellationToken cancellationToken = default);
    Task<AccessGroupResponse> GetAccessGroupAsync(string id, CancellationToken cancellationToken = default);
    Task<AccessLevelResponse> GetAccessLevelAsync(string id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Paging is passed as a raw limit and offset instead of a request object.
    /// </summary>
    Task<ScheduleListResponse> GetSchedulesAsync(int limit, int offset, CancellationToken cancellationToken = default);
    Task<ScheduleResponse> GetScheduleAsync(string id, CancellationToken cancellationToken = default);

    Task<AuditSearchResponse> SearchAuditAsync(AuditSearchRequest request, CancellationToken cancellationToken = default);
}
