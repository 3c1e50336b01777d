/*
 * Child unit that sends its event and its status, reporting success as a bool.
 */
namespace dralaria.driver.paxton.module.impl.entities.interfaces;

public interface IChild
{
    /// <summary>
    /// Отправка события
    /// </summary>
    Task<bool> SendEventAsync();

    Task<bool> SendStatusAsync();
}
