/*
 * Keeps the time of the last event read for each device index; the time is read back as a ulong
 * but written as a DateTime.
 */
namespace dralaria.driver.paxton.module.impl.repository.interfaces;

internal interface IEventRepository
{
    /// <summary>
    /// Получение времени последнего прочитанного события
    /// </summary>
    Task<ulong> GetLastEventTime(string deviceIndex);

    /// <summary>
    /// Обновление даты последнего события
    /// </summary>
    Task UpdateLastEventTime(DateTime lastEventDate, string deviceIndex);
}
