using dralaria.driver.selnora.module.api.rest.api;

namespace dralaria.driver.selnora.module.interfaces;

/// <summary>
/// Базовый интерфейс для сообщений ответа на команды, обозначающих результат выполнения
/// </summary>
public interface IActionResponse
{
    /// <summary>
    /// Признак успеха выполнения команды
    /// </summary>
    ResponseStatus ResponseStatus { get; set; }
}//IActionResponse
