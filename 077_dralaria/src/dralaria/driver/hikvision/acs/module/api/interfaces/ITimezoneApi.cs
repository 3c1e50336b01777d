using dralaria.boilerplate.data.model;
using dralaria.driver.hikvision.acs.module.api.models;
using HikSDKWrapper.isapi.models;

namespace dralaria.driver.hikvision.acs.module.api.interfaces
{
    /// <summary>
    /// API для управления временными зонами на устройстве.
    /// </summary>
    internal interface ITimezoneApi
    {
        /// <summary>
        /// Создает новую временную зону на устройстве.
        /// </summary>
        /// <param name="timezone">Данные временной зоны для создания.</param>
        /// <param name="token">Токен отмены операции.</param>
        /// <returns>Результат операции.</returns>
        Task<ApiResult> Create(Timezone timezone, CancellationToken token);

        /// <summary>
        /// Обновляет существующую временную зону на устройстве.
        /// </summary>
        /// <param name="timezone">Обновленные данные временной зоны.</param>
        /// <param name="token">Токен отмены операции.</param>
        /// <returns>Результат операции.</returns>
        Task<ApiResult> Update(Timezone timezone, CancellationToken token);

        /// <summary>
        /// Получает шаблон плана доступа пользователя по номеру.
        /// </summary>
        /// <param name="planTemplateNo">Номер шаблона плана.</param>
        /// <param name="token">Токен отмены операции.</param>
        /// <returns>Результат с данными шаблона плана.</returns>
        ApiResult<UserRightPlanTemplate> GetRightPlanTemplate(string planTemplateNo, CancellationToken token);
        
        /// <summary>
        /// Получает конфигурацию недельного плана по номеру.
        /// </summary>
        /// <param name="weekPlanNo">Номер недельного плана.</param>
        /// <param name="token">Токен отмены операции.</param>
        /// <returns>Результат с данными конфигурации недельного плана.</returns>
        ApiResult<UserRightWeekPlanCfg> GetWeekPlan(int weekPlanNo, CancellationToken token);

        /// <summary>
        /// Удаляет все временные зоны с устройства.
        /// </summary>
        /// <param name="token">Токен отмены операции.</param>
        /// <returns>Результат операции.</returns>
        Task<ApiResult> DeleteAll(CancellationToken token);
    }
}
