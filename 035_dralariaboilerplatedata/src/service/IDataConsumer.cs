using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;

namespace dralaria.boilerplate.data.service;

/// <summary>
/// Интерфейс для получения данных
/// </summary>
public interface IDataConsumer
{
    /// <summary>
    /// Обновить объект
    /// </summary>
    /// <param name="oldOne">Старое состояние</param>
    /// <param name="newOne">Новое состояние</param>
    /// <param name="token">Токен отмены</param>
    /// <returns>Код результата</returns>
    Task<DataError> Update<T>(T oldOne, T newOne, CancellationToken token);

    /// <summary>
    /// Асинхронно получает все данные
    /// </summary>
    /// <param name="token">Токен отмены</param>
    /// <returns></returns>
    [Obsolete("Use Upload(string, CancellationToken) instead")]
    IAsyncEnumerable<Progression> Upload(CancellationToken token)
        => Upload("", token);

    /// <summary>
    /// Асинхронно получает все данные по одной сущности
    /// </summary>
    /// <param name="uid">Идентификатор сущности</param>
    /// <param name="token">Токен отмены</param>
    /// <returns></returns>
    IAsyncEnumerable<Progression> Upload(string uid, CancellationToken token)
        => Upload(token);
}
