/*
 * Entry point that exposes the system repository to callers.
 */
namespace dralaria.driver.suprema.module.service.repository;

public interface ISupremaRepository
{
    ISupremaSystemRepository SystemRepository { get; }
}
