/*
 * Exposes one SupremaSystemRepository, built in the constructor from the injected logger and
 * context factory, so callers reach system storage through SystemRepository.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.suprema.module.service.repository;

internal class SupremaRepository : ISupremaRepository
{
    public ISupremaSystemRepository SystemRepository { get; }
    public SupremaRepository(
        ILogger<SupremaRepository> logger,
        IDbContextFactory<SupremaContext> factory)
    {
        this.SystemRepository = new SupremaSystemRepository(logger, factory);
    }
}
