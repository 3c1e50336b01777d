using dralaria.boilerplate.data.model;
using dralaria.driver.suprema.module.api.models.access;
using dralaria.driver.suprema.module.api.models.schedules;
using dralaria.driver.suprema.module.api.models.users;
using dralaria.driver.suprema.module.models;

namespace dralaria.driver.suprema.module.api;

/// <summary>
/// The server connection a driver root holds (SupremaApi): its event, status and audit stream,
/// door commands, the access data read by the data providers and written by the data consumer.
/// </summary>
public interface ISupremaApi : IDisposable
{
    SupremaConnectionSettings ConnectionSettings { get; }

    IAsyncEnumerable<object?> Serve(CancellationToken token);
    ValueTask EnsureSessionAsync(CancellationToken cancellationToken);
    ValueTask<SupremaConfig> LoadConfigAsync(CancellationToken token);

    ValueTask DoorLockAsync(long doorId, CancellationToken cancellationToken);
    ValueTask DoorUnlockAsync(long doorId, CancellationToken cancellationToken);
    ValueTask DoorOpenAsync(long doorId, CancellationToken cancellationToken);
    ValueTask DoorReleaseAsync(long doorId, CancellationToken cancellationToken);

    ValueTask<SupremaApiResult> UpsertPersonAsync(Person person, IReadOnlyList<SupremaDoorAccess> doors, SupremaAcsUploadMaps? uploadMaps = null, CancellationToken token = default);
    ValueTask<SupremaAcsUploadMaps> RecreateAcsObjectsForUploadAsync(IReadOnlyList<Person> persons, IReadOnlyList<SupremaDoorAccess> doors, CancellationToken cancellationToken);
    ValueTask<SupremaApiResult> DeletePersonAsync(Person person, CancellationToken cancellationToken);
    ValueTask<SupremaApiResult> ClearAcsDatabaseAsync(CancellationToken cancellationToken);

    ValueTask<BioStarUser> GetUser(string userId, CancellationToken cancellationToken);
    ValueTask<UserSearchPage> SearchAllUsers(int pageSize, int offset, CancellationToken cancellationToken);
    ValueTask<ICollection<UserGroup>> GetUserGroups(CancellationToken cancellationToken);
    ValueTask<ICollection<BioStarAccessGroupListItem>> GetAccessGroups(CancellationToken cancellationToken);
    ValueTask<BioStarAccessGroup?> GetAccessGroup(string accessGroupId, CancellationToken cancellationToken);
    ValueTask<BioStarAccessLevelDetail?> GetAccessLevel(string accessLevelId, CancellationToken cancellationToken);
    ValueTask<ICollection<BioStarScheduleListItem>> GetSchedules(int limit, int offset, CancellationToken cancellationToken);
    ValueTask<BioStarScheduleDetail?> GetSchedule(string scheduleId, CancellationToken cancellationToken);
}

/// <summary>
/// Creates the server connection for a root's connection settings.
/// </summary>
public interface ISupremaApiFactory
{
    ISupremaApi CreateApi(SupremaConnectionSettings settings);
}

/// <summary>
/// An HTTP answer outside 2xx, or a body that does not parse: its status code, body and headers.
/// </summary>
public class ApiException(string message, int statusCode, string response,
    IReadOnlyDictionary<string, IEnumerable<string>> headers, Exception? innerException)
    : Exception(message, innerException)
{
    public int StatusCode { get; } = statusCode;
    public string Response { get; } = response;
    public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; } = headers;
}
