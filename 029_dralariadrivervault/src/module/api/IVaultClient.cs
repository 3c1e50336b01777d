/*
 * Declares the HTTP-level operations the driver needs from the server: login state, reading
 * controllers, their devices, users and device-log events, sending control commands, and saving
 * users and cards. VaultClient implements it. SetCustomerInfo has to be called before Login for
 * its values to reach the request headers.
 */
using dralaria.driver.vault.module.consts;

namespace dralaria.driver.vault.module.api
{
    public interface IVaultClient: IDisposable
    {
        /// <summary>
        /// eventIds picks which event kinds count; VaultClient returns null when none are given.
        /// </summary>
        public Task<DeviceLogEvent> GetLastEventState(int entityId, CancellationToken token, params int[] eventIds);
        /// <summary>
        /// Returns events after lastEventId, at most batchSize of them.
        /// </summary>
        public Task<List<DeviceLogEvent>> GetEventsBatch(long lastEventId, int batchSize, CancellationToken token);

        public Task<long> GetLastAlarmId(CancellationToken token);
        Task<List<ControllerDto>> GetAllControllers(CancellationToken token);
        ValueTask<bool> ControlDevice(int entityId, int entityType, int actionId, int duration, CancellationToken token);
        Task<List<DeviceDto>> GetAccessPointsForController(int controllerId, CancellationToken token);
        Task<List<DeviceDto>> GetInputsForController(int controllerId, CancellationToken token);
        Task<List<DeviceDto>> GetOutputsForController(int controllerId, CancellationToken token);
        Task<List<User>> GetUsers(CancellationToken token);
        Task<bool> Login(string url, string login, string pass, string grantType, CancellationToken token);
        bool Logout();
        Task<bool> PingAsync(CancellationToken token);
        void SetCustomerInfo(string customerId, string partitionId);

        Task<User> FindUserByExternalId(string externalId, CancellationToken token);
        Task<Card> FindCardByExternalId(string externalId, CancellationToken token);
        Task<SaveChangesResponse> SaveUser(UserForSave user, CancellationToken token);
        Task<SaveChangesResponse> SaveCard(CardForSave card, CancellationToken token);
    }
}
