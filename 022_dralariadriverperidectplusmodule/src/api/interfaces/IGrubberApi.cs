using System;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.models;
using MediatR;

namespace dralaria.driver.peridect_plus.module.api.interfaces;

/// <summary>
/// Reads the whole module configuration in one call. Success, data and error code come back
/// together in the ApiResult rather than as exceptions.
/// </summary>
public interface IGrubberApi : IDisposable
{
    /// <summary>
    /// Скачать конфигурацию с Peridect+.
    /// </summary>
    /// <param name="token">Токен отмены операции</param>
    /// <returns>Экземпляр <see cref="ApiResult{PeridectConfig}"/>,
    /// в котором результат выполнения и данные конфигурации модуля</returns>
    Task<ApiResult<PeridectConfig>> DownloadConfiguration(CancellationToken token);
}
