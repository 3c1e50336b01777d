/*
 * Groups the system repository and the person, card and pass link repositories behind one
 * interface, all built over the same context factory.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bastion3.module.services.repository;

internal class Bastion3Repository : IBastion3Repository
{
    public IBastion3SystemRepository SystemRepository { get; }
    public IBastionLinkRepository<BastionPersonLink> PersonLinks { get; }
    public IBastionLinkRepository<BastionCardLink> CardLinks { get; }
    public IBastionLinkRepository<BastionPassLink> PassLinks { get; }

    public Bastion3Repository(ILogger<Bastion3Repository> logger, IDbContextFactory<Bastion3Context> factory)
    {
        // Only the system repository receives the logger, and it takes it as a plain ILogger.
        SystemRepository = new Bastion3SystemRepository(logger, factory);
        PersonLinks = new BastionLinkRepository<BastionPersonLink>(factory);
        CardLinks = new BastionLinkRepository<BastionCardLink>(factory);
        PassLinks = new BastionLinkRepository<BastionPassLink>(factory);
    }
}
