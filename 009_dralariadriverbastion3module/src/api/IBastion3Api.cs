using dralaria.lib.driver.abstraction;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.bastion3.module.api
{
    /// <summary>
    /// Предоставляет методы для работы с драйвером Bastion-3
    /// </summary>
    public interface IBastion3Api : IDisposable
    {
        /// <summary>
        /// Инициализирует API, связывая его с корневым узлом драйвера
        /// </summary>
        /// <param name="root">Корневой узел драйвера, предоставляющий доступ к бизнес-логике</param>
        void Initialize(RootNode<IBastion3Api> root);
        
        /// <summary>
        /// Запуск процесса синхронизации с системой Bastion-3
        /// </summary>
        /// <param name="localizer">Локализатор для сообщений</param>
        /// <param name="token">Токен отмены операции</param>
        ValueTask RunAsync(IStringLocalizer localizer, CancellationToken token);
        
        /// <summary>
        /// Загружает конфигурацию из системы Bastion-3
        /// </summary>
        /// <param name="token">Токен отмены операции</param>
        ValueTask<Bastion3Config> LoadConfigAsync(CancellationToken token);
        
        /// <summary>
        /// Выполняет команду на устройстве
        /// </summary>
        /// <param name="sdn">Логический номер устройства</param>
        /// <param name="actionCode">Код действия</param>
        /// <param name="token">Токен отмены операции</param>
        /// <param name="parameter">Параметр команды</param>
        ValueTask ExecuteCommandAsync(int sdn, int actionCode, CancellationToken token, string parameter = "");
    }
}
