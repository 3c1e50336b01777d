using TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bastion3.module.protocolmapper
{
    /// <summary>
    /// Интерфейс для мапинга типов устройств и событий
    /// </summary>
    public interface IProtocolMapper
    {
        /// <summary>
        /// Идентификатор драйвера
        /// </summary>
        int DriverId { get; }
        
        /// <summary>
        /// Получает внутренний тип устройства по типу устройства
        /// </summary>
        /// <param name="deviceType">Тип устройства</param>
        string GetInternalType(int deviceType);
        
        /// <summary>
        /// Получает строку события по типу устройства и коду сообщения
        /// </summary>
        /// <param name="deviceType">Тип устройства</param>
        /// <param name="kind">Вид сообщения</param>
        /// <param name="messageCode">Код сообщения</param>
        string GetEventString(int deviceType, MessageKind kind, int messageCode);
        
        /// <summary>
        /// Получает код команды по типу устройства и идентификатору действия
        /// </summary>
        /// <param name="deviceType">Тип устройства</param>
        /// <param name="actionId">Идентификатор действия</param>
        int GetCommandCode(int deviceType, string actionId);
        
        /// <summary>
        /// Получает параметр команды по идентификатору действия и настройкам действия
        /// </summary>
        /// <param name="actionId">Идентификатор действия</param>
        /// <param name="actionSettings">Настройки действия</param>
        string GetCommandParameter(string actionId, ISettings actionSettings);
    }
}
