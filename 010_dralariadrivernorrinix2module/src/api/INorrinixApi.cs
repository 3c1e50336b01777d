/*
 * Defines the client for one server: authentication with access and refresh tokens, reading access
 * points and events, and creating, binding and deleting employees and cards. Events can be read in
 * full, after a known index, or for one log id. The interface extends IDisposable, so whoever
 * obtains a client should dispose of it.
 */
using dralaria.boilerplate.data.model;

namespace dralaria.driver.norrinix2.module.api;

public interface INorrinixApi : IDisposable
{
    Task<AuthResponse> Authenticate(string username, string password, CancellationToken token);

    Task<RefreshToken> RefreshAccessToken(CancellationToken token);

    Task EnsureTokenIsValid(ConnectionInfo connectionInfo, CancellationToken token);

    Task<AccessPoints[]> GetAccessPoints(CancellationToken token);

    Task<ApiEvent[]> GetAllEvents(CancellationToken token);

    /// <summary>
    /// Takes the index of the last event a caller already has, so it can continue from there rather
    /// than fetch everything as GetAllEvents does.
    /// </summary>
    Task<ApiEvent[]> GetParsedEvents(long lastEventIndex, CancellationToken token);

    Task<ApiEvent[]> GetLogIdEvents(long LogId, CancellationToken token);

    Task<EmployeePoductId[]> GetEmployees(CancellationToken token);

    Task<FormatCards> GetFormatCards(int id, CancellationToken token);

    Task<CardsToEmployees[]> GetCardsToEmployees(CancellationToken token);

    Task<CustomFields> CustomFieldsEmployee(CancellationToken token);

    Task<CustomFields> CustomFieldsCard(CancellationToken token);

    Task<EmployeePoductId[]> GetProductId(string uid, CancellationToken token);

    Task<EmployeeUpdateRequest> AddNewEmployee(EmployeeUpdateRequest employeeUpdateRequest, CancellationToken token);

    Task<CardUpdateRequest> AddNewCard(CardUpdateRequest cardUpdateRequest, CancellationToken token);

    Task<CardsToEmployees[]> AssignCardsToEmployees(CardsToEmployees[] cardsToEmployees, CancellationToken token);

    Task BindCardToEmployee(Person person, string cardUid, CancellationToken token);

    Task<bool> DeleteEmployeeIfExists(Person person, string cardUid, CancellationToken token);

    Task<bool> DeleteCardIfExists(string cardUid, CancellationToken token);

    Task<EmployeeDelete> DeleteEmployee(int id, CancellationToken token);

    Task<EmployeeDelete> DeleteCard(int id, CancellationToken token);

    /// <summary>
    /// Takes no arguments, so it can only judge expiry from state the client holds, such as the
    /// times passed to SetToken.
    /// </summary>
    bool IsTokenAboutToExpire();

    void SetToken(string token, string refreshToken, DateTime expiresAt, DateTime refreshExpiresAt);

    ValueTask<(bool success, string message)> Login(ConnectionInfo cnectionInfo, CancellationToken token);
}
