/*
 * Groups the six repositories behind one object and adds Vacuum and Migrate, each returning a
 * bool. It also offers a transaction API: BeginTransaction returns a RepositoryTransaction, while
 * Commit and Rollback are called on the repository itself.
 */
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.elsys.module.service.db;

public interface IElsysRepository
{
    IElsysControllerRepository ControllerRepository { get; }
    IElsysDeviceRepository DeviceRepository { get; }
    IElsysAccessLevelLinkRepository AccessLevelLinkRepository { get; }
    IElsysTimeblockLinkRepository TimeblockLinkRepository { get; }
    IElsysCardLinkRepository CardLinkRepository { get; }
    IElsysHolidayLinkRepository HolidayLinkRepository { get; }

    ValueTask<bool> Vacuum(CancellationToken token);
    ValueTask<bool> Migrate(CancellationToken token);

    ValueTask<RepositoryTransaction> BeginTransaction(CancellationToken token);
    ValueTask Commit(CancellationToken token);
    ValueTask Rollback(CancellationToken token);
}
