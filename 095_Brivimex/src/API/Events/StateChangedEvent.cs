namespace Brivimex.API.Events
{    
    /// <summary>
    /// Lets callers write Create(current, old) and have TState inferred.
    /// </summary>
    public static class StateChangedEvent
    {
        // For convenience, mostly -- so we don't have to specify the type argument, since it can be inferred
        public static StateChangedEvent<TState> Create<TState>(TState current, TState old)
            => new StateChangedEvent<TState>(current, old);
   }

    /// <summary>
    /// One event name covers every TState; the state type itself is not part of the name.
    /// </summary>
    [Name("state_changed")]
    public class StateChangedEvent<TState> : EntityModification<TState>
    {
        #region Constructors ([de]serialization)

        public StateChangedEvent() { }

        public StateChangedEvent(TState current, TState old)
        {
            Current = current;
            Old = old;
        }

        #endregion
    }
}
