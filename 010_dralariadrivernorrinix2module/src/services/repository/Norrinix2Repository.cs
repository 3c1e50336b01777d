/*
 * Scoped holder exposing one NorrinixSystem2Repository built from the injected logger and factory.
 * Its semaphore therefore orders calls only within one scope.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.norrinix2.module.services.repository;

internal class Norrinix2Repository : INorrinix2Repository
{
    public Norrinix2Repository(ILogger<NorrinixSystem2Repository> logger, IDbContextFactory<Norrinix2Context> factory)
    {
        SystemRepository = new NorrinixSystem2Repository(logger, factory);
    }

    public INorrinix2SystemRepository SystemRepository { get; }
}
