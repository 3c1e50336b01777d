using global::Google.Protobuf.WellKnownTypes;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services;

namespace dralaria.driver.bastion3.module.api
{
    /// <summary>
    /// Клиент для работы с Bastion-3
    /// </summary>
    public interface IBastionDeviceClient
    {
        /// <summary>
        /// Получает состояние устройства
        /// </summary>
        /// <param name="sdn">Логический номер устройства</param>
        /// <param name="token">Токен отмены операции</param>
        Task<DeviceState> GetDeviceStateAsync(int sdn, CancellationToken token);
        
        /// <summary>
        /// Выполняет команду на устройстве
        /// </summary>
        /// <param name="sdn">Логический номер устройства</param>
        /// <param name="actionCode">Код действия</param>
        /// <param name="parameter">Параметр команды</param>
        /// <param name="token">Токен отмены операции</param>
        ValueTask ExecuteCommandAsync(int sdn, int actionCode, string parameter, CancellationToken token);
    }
}
