namespace dralaria.driver.bastion3.module.protocolmapper
{
    /// <summary>
    /// Фабрика для получения мапперов по идентификатору драйвера
    /// </summary>
    public interface IMapperFactory
    {
        /// <summary>
        /// Получает маппер по идентификатору драйвера
        /// </summary>
        /// <param name="driverId">Идентификатор драйвера</param>
        IProtocolMapper GetMapper(int driverId);
    }
}
