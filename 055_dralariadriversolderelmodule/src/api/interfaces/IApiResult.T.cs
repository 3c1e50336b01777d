/*
 * Adds a typed payload to IApiResult; the out parameter makes it covariant.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

public interface IApiResult<out T> : IApiResult
{
    T Result { get; }
}
