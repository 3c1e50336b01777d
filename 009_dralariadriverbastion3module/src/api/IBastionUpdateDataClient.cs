using global::Google.Protobuf.WellKnownTypes;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Services;

namespace dralaria.driver.bastion3.module.api
{
    /// <summary>
    /// Клиент для обновления данных в Bastion-3
    /// </summary>
    public interface IBastionUpdateDataClient
    {
        /// <summary>
        /// Обновляет данные в системе Bastion-3
        /// </summary>
        /// <param name="operations">Операции для выполнения</param>
        /// <param name="token">Токен отмены операции</param>
        ValueTask<UpdateDataResponse> UpdateDataAsync(IEnumerable<Any> operations, CancellationToken token);
    }
}
