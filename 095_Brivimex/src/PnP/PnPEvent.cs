using System.Collections.Generic;

namespace Brivimex.PnP.Events
{
    /// <summary>
    /// Lets callers write CreateArrived(items) and have the item type inferred.
    /// </summary>
    public static class PnPEvent
    {
        public static PnPArrivedEvent<T> CreateArrived<T>(IEnumerable<T> items) => new PnPArrivedEvent<T>(items);

        public static PnPRemovedEvent<T> CreateRemoved<T>(IEnumerable<T> items) => new PnPRemovedEvent<T>(items);
    }

    /// <summary>
    /// Items that have arrived.
    /// </summary>
    [Name("pnp_arrived")]
    public class PnPArrivedEvent<T> : EntityItems<T>
    {
        public PnPArrivedEvent() { }

        public PnPArrivedEvent(IEnumerable<T> items) : base(items) { }
    }

    /// <summary>
    /// Items that have been removed.
    /// </summary>
    [Name("pnp_removed")]
    public class PnPRemovedEvent<T> : EntityItems<T>
    {
        public PnPRemovedEvent() { }

        public PnPRemovedEvent(IEnumerable<T> items) : base(items) { }
    }

    /// <summary>
    /// All items the endpoint holds.
    /// </summary>
    [Name("pnp_snapshot")]
    public class PnPSnapshotEvent<T> : EntityItems<T>
    {
        public PnPSnapshotEvent() { }

        public PnPSnapshotEvent(IEnumerable<T> items) : base(items) { }
    }
}
