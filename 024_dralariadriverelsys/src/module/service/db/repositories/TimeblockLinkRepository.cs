/*
 * Four link repositories, each binding LinkRepository to one link entity type and its matching
 * interface. Their constructors only forward the semaphore, a logger typed to the concrete class
 * and the context, so every operation comes from LinkRepository.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.service.db.repositories;

internal class TimeblockLinkRepository : LinkRepository<ElsysTimeBlockLink>, IElsysTimeblockLinkRepository
{
    /// <summary>
    /// The logger is typed to this class, so log categories tell the four link repositories apart.
    /// </summary>
    public TimeblockLinkRepository(
        SemaphoreSlim semaphore,
        ILogger<TimeblockLinkRepository> logger,
        ElsysContext context
    ) : base(semaphore, logger, context)
    {
    }
}

internal class AccessLevelLinkRepository : LinkRepository<ElsysAccessLevelLink>, IElsysAccessLevelLinkRepository
{
    public AccessLevelLinkRepository(
        SemaphoreSlim semaphore,
        ILogger<AccessLevelLinkRepository> logger,
        ElsysContext context
    ) : base(semaphore, logger, context)
    {
    }
}

internal class CardLinkRepository : LinkRepository<ElsysCardLink>, IElsysCardLinkRepository
{
    public CardLinkRepository(
        SemaphoreSlim semaphore,
        ILogger<CardLinkRepository> logger,
        ElsysContext context
    ) : base(semaphore, logger, context)
    {
    }
}

internal class HolidayLinkRepository : LinkRepository<ElsysHolidayLink>, IElsysHolidayLinkRepository
{
    public HolidayLinkRepository(
        SemaphoreSlim semaphore,
        ILogger<HolidayLinkRepository> logger,
        ElsysContext context
    ) : base(semaphore, logger, context)
    {
    }
}
