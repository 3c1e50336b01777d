/*
 * Declares the driver's storage: Migrate returns a bool, DeleteAll clears data, and schedule and
 * person repositories are exposed as properties.
 */
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.beltano.module.repository
{
    public interface IBeltanoRepository
    {
        Task<bool> Migrate(CancellationToken token);
        Task DeleteAll(CancellationToken token);

        BeltanoSchedulesRepository SchedulesRepository { get; }
        BeltanoPersonsRepository PersonsRepository { get; }
    }
}
