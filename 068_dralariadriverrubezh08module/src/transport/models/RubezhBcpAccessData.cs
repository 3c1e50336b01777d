using System.Collections.Generic;
using dralaria.driver.rubezh_08.module.transport.helpers;

namespace dralaria.driver.rubezh_08.module.transport.models
{

    /// <summary>
    /// Конфигурация связи (BCP) (01h F1h)
    /// </summary>
    /// <param name="AdminPassword">4-х байтный пароль второго уровня доступа</param>
    /// <param name="TryNumber">Количество попыток ввода пароля для каждого пользователя сервиса</param>
    /// <param name="LockoutTime">Время, которое пользователь заблокирован из-за превышения количества попыток</param>
    /// <param name="AutoCloseOperatorWorkSession">Время, через которое будет принудительно закрыт сеанс связи с пользователем</param>
    public readonly record struct RubezhBcpAccessData(
        uint AdminPassword,
        byte TryNumber,
        byte LockoutTime,
        byte AutoCloseOperatorWorkSession)
    {
        internal static bool TryParse(byte[] data, out RubezhBcpAccessData result)
        {
            // Ten bytes are required although only the first seven are read. Bytes 7 to 9 are not
            // checked here.
            if (data.Length < 10)
            {
                result = default;
                return false;
            }

            result = new RubezhBcpAccessData
            (
                AdminPassword: RubezhBitConverter.ToUInt32(data, 0),
                TryNumber: data[4],
                LockoutTime: data[5],
                AutoCloseOperatorWorkSession: data[6]
            );

            return true;
        }

        public IReadOnlyCollection<byte> GetRaw()
        {
            // Layout is password (4 bytes), three settings bytes, one zero pad byte and a 2-byte
            // CRC, making 10 bytes.
            var result = new List<byte>(10);

            result.AddRange(RubezhBitConverter.GetBytes(AdminPassword));
            result.Add(TryNumber);
            result.Add(LockoutTime);
            result.Add(AutoCloseOperatorWorkSession);
            // The pad byte keeps the CRC at offsets 8 and 9, but the CRC does not cover it.
            result.Add(item: 0);
            
            // The CRC is taken over bytes 0 to 6 only.
            var crc = ProtocolUtils.GetCrc(result, 0, 7);
            
            result.AddRange(RubezhBitConverter.GetBytes(crc));

            return result;
        }
    }

}
