using System.Collections.Generic;

namespace Brivimex.Device.Manager.Events
{
    using API;
    using Device.Dto;

    /// <summary>
    /// A devices unregistered event.
    /// </summary>
    [Name("devices_unregistered")]
    public class DevicesUnregisteredEvent : EntityItems<DeviceDto>
    {
        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesUnregisteredEvent() { }

        /// <summary>
        /// Constructor that takes a devices list.
        /// </summary>
        /// <param name="items">Unregistered devices list.</param>
        public DevicesUnregisteredEvent(IEnumerable<DeviceDto> items) : base(items) { }

        #endregion
    }
}
