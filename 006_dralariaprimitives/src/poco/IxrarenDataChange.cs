using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System;

namespace dralaria.primitives.poco
{
    /// <summary>
    /// Message contains information about changes in a unit
    /// </summary>
    /// <typeparam name="T">Type of the changed element</typeparam>
    /// <param name="Uid">Unique Identifier</param>
    /// <param name="InternalType"> Type identifier</param>
    /// <param name="UnitName"> friendly name </param>
    /// <param name="Id">Technical name</param>
    /// <param name="FriendlyName">friendly name </param>
    /// <param name="Description">Event description </param>
    /// <param name="WasOccurred">Wann the event was occured </param>
    /// <param name="WasCreated">When the message was created </param>
    /// <param name="Settings">Additinal informations </param>
    /// <param name="ModelUID">Unique identifier for this type of event </param>
    /// <param name="OldElement">Element prior a change</param>
    /// <param name="NewElement">Element after a change</param>
    /// <param name="Type">Change type: momentary, state up or down</param>
    internal readonly record struct IxrarenDataChange<T>(
        string Uid,
        string InternalType,
        string UnitName,
        string Id,
        string FriendlyName,
        string Description,
        DateTime WasOccurred,
        DateTime WasCreated,
        ISettings Settings,
        Guid ModelUID,
        T OldElement,
        T NewElement,
        EventType Type = EventType.Momentary) : IDataChange<T>
    {
        /// <summary>
        /// Initialized in the primary constructor. A default value or a parameterless new() skips
        /// the initializer, leaving EventFlags null. Because it is get-only on a readonly struct,
        /// the reference cannot be swapped after construction. A with-expression copies the same
        /// reference.
        /// </summary>
        public IEventFlags EventFlags { get; } = new EventFlags();
    }
}
