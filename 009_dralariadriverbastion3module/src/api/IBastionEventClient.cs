using TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services;

namespace dralaria.driver.bastion3.module.api
{
    /// <summary>
    /// Клиент для работы с событиями Bastion-3
    /// </summary>
    public interface IBastionEventClient
    {
        /// <summary>
        /// Получает идентификатор последнего события
        /// </summary>
        /// <param name="token">Токен отмены операции</param>
        Task<long> GetLastLogIdAsync(CancellationToken token);
        
        /// <summary>
        /// Получает поток событий начиная с указанного идентификатора
        /// </summary>
        /// <param name="lastId">Идентификатор последнего события</param>
        /// <param name="limit">Лимит событий</param>
        /// <param name="token">Токен отмены операции</param>
        IAsyncEnumerable<ProtocolMessage> GetEventsStreamAsync(long lastId, int limit, CancellationToken token);
        
        /// <summary>
        /// Подписывается на поток живых событий
        /// </summary>
        /// <param name="token">Токен отмены операции</param>
        IAsyncEnumerable<DeviceMessage> SubscribeToLiveEventsAsync(CancellationToken token);
    }
}
