using dralaria.driver.rubezh_r3_nt.module.api.models;
using dralaria.driver.rubezh_r3_nt.module.models;

namespace dralaria.driver.rubezh_r3_nt.module.api
{
    /// <summary>
    /// The Rubezh NT api.
    /// </summary>
    public interface IRubezhNTApi : IDisposable
    {
        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <param name="token"> The token. </param>
        /// <returns> The <see cref="ValueTask{IReadOnlyCollection{InternalDevice}}"/>. </returns>
        ValueTask<IReadOnlyCollection<InternalDevice>> GetConfiguration(CancellationToken token);

        /// <summary>
        /// The process.
        /// </summary>
        /// <param name="token"> The token. </param>
        /// <returns> The <see cref="object"/>. </returns>
        IAsyncEnumerable<object> Process(CancellationToken token);

        /// <summary>
        /// A null occuredAfter is allowed; the returned response holds the events after that time.
        /// </summary>
        ValueTask<GetEventResponse> GetEvents(DateTimeOffset? occuredAfter, CancellationToken token);

        /// <summary>
        /// Sends the action for one region and returns the server's result.
        /// </summary>
        ValueTask<CommandResult> GetRegionCommand(string actionId, string regionId, CancellationToken token);
    }
}
