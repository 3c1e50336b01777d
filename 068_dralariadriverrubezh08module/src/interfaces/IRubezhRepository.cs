/*
 * Combines device and link storage and adds Migrate and Vacuum, which report success as a bool.
 */
namespace dralaria.driver.rubezh_08.module.interfaces;

public interface IRubezhRepository : IRubezhDeviceRepository, IRubezhLinkRepository
{
    ValueTask<bool> Migrate(CancellationToken token);
    ValueTask<bool> Vacuum(CancellationToken token);
}
