/*
 * Base for each sub-API: disposable, with an identifying Guid and a disposed flag.
 */
namespace dralaria.driver.perco.module.api.interfaces;

public interface IPartialApi : IDisposable {
    Guid ApiId { get; }
    bool IsDisposed { get; }
}
