namespace dralaria.driver.suprema.module.service.repository;

/// <summary>
/// The stored event position and audit date of each root (SupremaSystemRepository).
/// </summary>
public interface ISupremaSystemRepository : ISupremaRepository<SupremaSystem>
{
}
