using Brivimex.AccessPoint.Dto;

namespace Brivimex.AccessPoint.Events
{
    /// <summary>
    /// The event that is raised when an <see cref="AccessPointDto"/> has been modified.
    /// </summary>
    [Name("modified")]
    public class AccessPointModifiedEvent : EntityModification<AccessPointDto>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointModifiedEvent()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointModifiedEvent(AccessPointDto current, AccessPointDto old)
        {
            // Both states are stored as given and either may be null. This differs from the plural
            // event, which builds its changes by name.
            Current = current;
            Old = old;
        }
    }
}
