namespace dralaria.driver.bastion3.module.api
{
    /// <summary>
    /// Клиент для работы с конфигурацией Bastion-3
    /// </summary>
    public interface IBastionConfigClient
    {
        /// <summary>
        /// Загружает конфигурацию из системы Bastion-3
        /// </summary>
        /// <param name="token">Токен отмены операции</param>
        ValueTask<Bastion3Config> LoadConfigAsync(CancellationToken token);
    }
}
