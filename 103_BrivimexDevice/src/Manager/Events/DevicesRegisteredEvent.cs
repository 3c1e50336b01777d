using System.Collections.Generic;

namespace Brivimex.Device.Manager.Events
{
    using API;
    using Device.Dto;

    /// <summary>
    /// A devices registered event.
    /// </summary>
    [Name("devices_registered")]
    public class DevicesRegisteredEvent : EntityItems<DeviceDto>
    {
        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesRegisteredEvent() { }

        /// <summary>
        /// Constructor that takes a devices list.
        /// </summary>
        /// <param name="items">Registered devices list.</param>
        public DevicesRegisteredEvent(IEnumerable<DeviceDto> items) : base(items) { }

        #endregion
    }
}
