using dralaria.driver.rubezh_strazh_driver.module.models;

using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.rubezh_strazh_driver.module.services;

/// <summary>
/// Stores, per reader uid, the timestamp of the last error already reported, so errors are not sent
/// twice.
/// </summary>
public interface IRepository : IDisposable
{
    /// <summary>
    /// Читает из бд временной штамп для uid считывателя с ошибкой. Ошибки будут возникать при
    /// отправке сообщений. Сервис отправит сообщения об ошибках, если ID считывателя есть в базе.
    /// </summary>
    ValueTask<RubezhStrazhDriverLogTimestamp> GetLastTimestamp(string uid, CancellationToken token);

    /// <summary>
    /// Обновляет временной штамп ошибки они больше не могут приходить
    /// пользователю. Вызывает в интервале time.repeat
    /// </summary>
    Task UpdateTimestampAsync(RubezhStrazhDriverLogTimestamp timestamp, CancellationToken token);
}
