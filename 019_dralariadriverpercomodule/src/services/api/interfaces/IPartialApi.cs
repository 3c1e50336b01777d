/*
 * Base of each sub-API: a Guid identity, disposal and an IsDisposed flag.
 */
namespace dralaria.driver.perco.module.services.api.interfaces;

public interface IPartialApi : IDisposable
{
    Guid ApiId { get; }
    bool IsDisposed { get; }
}
