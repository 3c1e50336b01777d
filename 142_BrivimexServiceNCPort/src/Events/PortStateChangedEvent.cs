
/*
 * State-change payload whose old and new values are nullable NCPortState, so either side may be
 * absent.
 */
namespace Brivimex.Service.NCPort.Events
{
    /// <summary>
    /// Represents "state_changed" event data
    /// </summary>
    [Name("state_changed")]
    public class PortStateChangedEvent : EntityModification<NCPortState?>
    {
        public PortStateChangedEvent() : base() { }

        /// <summary>
        /// Either argument may be null.
        /// </summary>
        public PortStateChangedEvent(NCPortState? current, NCPortState? old) : base()
        {
            Current = current;
            Old = old;
        }
    }
}
