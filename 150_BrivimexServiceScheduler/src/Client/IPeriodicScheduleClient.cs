using System.Threading.Tasks;

namespace Brivimex.Service.Scheduler
{
    /// <summary>
    /// Client of the scheduler's periodic schedule manager; the client collection hands it out, and
    /// no caller in this program sends its commands.
    /// </summary>
    public interface IPeriodicScheduleManagerClient : IRemoteEndpoint
    {
    }

    /// <summary>
    /// Client of one periodic schedule of the scheduler, named by its id.
    /// </summary>
    public interface IPeriodicScheduleClient : IRemoteEndpoint
    {
    }

    public interface IPeriodicScheduleManagerClientFactory
    {
        Task<IPeriodicScheduleManagerClient> Create(string? node = null);
    }

    /// <summary>
    /// The schedule's id comes before the node.
    /// </summary>
    public interface IPeriodicScheduleClientFactory
    {
        Task<IPeriodicScheduleClient> Create(string id, string? node = null);
    }
}
