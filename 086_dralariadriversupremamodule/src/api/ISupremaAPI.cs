/*
 * Declares a disposable contract for a driver API that is set up with a root node and then offers
 * a run loop, configuration loading, commands aimed at a door by integer id, and user lookups by
 * single id, by group page, or across all users. Every member except Initialize and Dispose takes
 * a cancellation token.
 */
using dralaria.lib.driver.abstraction;
using Microsoft.Extensions.Localization;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.suprema.module.api
{
    public interface ISupremaAPI: System.IDisposable
    {
        /// <summary>
        /// 자동호출
        /// </summary>
        public void Initialize(RootNode<ISupremaAPI> root);

        public ValueTask RunAsync(IStringLocalizer localizer, CancellationToken cancellationToken);
        public ValueTask<SupremaConfig> LoadConfigAsync(CancellationToken token);
        public ValueTask DoorLockAsync(int doorId, CancellationToken cancellationToken);
        public ValueTask DoorUnlockAsync(int doorId, CancellationToken cancellationToken);
        public ValueTask DoorOpenAsync(int doorId, CancellationToken cancellationToken);
        public ValueTask DoorReleaseAsync(int doorId, CancellationToken cancellationToken);
        public ValueTask DoorClearAlarmAsync(int doorId, CancellationToken cancellationToken);
        /// <summary>
        /// Unlike the other door commands, this one takes a user id as well as the door id.
        /// </summary>
        public ValueTask DoorClearApbExAsync(int doorId, string userId, CancellationToken cancellationToken);

        Task<Res____User___C> GetUser(string userId, CancellationToken cancellationToken);
        /// <summary>
        /// Returns one group's users as an async stream, windowed by limit and offset.
        /// </summary>
        IAsyncEnumerable<Res____User___C> GetUsers(string groupId, int limit, int offset, CancellationToken cancellationToken);
        IAsyncEnumerable<Res____User___C> GetAllUsers(int batchSize, CancellationToken cancellationToken);

    }
}
