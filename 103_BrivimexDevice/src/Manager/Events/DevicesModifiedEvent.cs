using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Device.Manager.Events
{
    using API;
    using Device.Dto;

    /// <summary>
	/// A devices modified event.
	/// </summary>
    [Name("devices_modified")]
    public class DevicesModifiedEvent : EntityModifications<DeviceDto>
	{
        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesModifiedEvent() { }

        /// <summary>
        /// Computes modified devices from differences current and old devices.
        /// </summary>
        /// <param name="current">Current devices.</param>
        /// <param name="old">Old devices.</param>
        public DevicesModifiedEvent(IEnumerable<DeviceDto> current, IEnumerable<DeviceDto> old)
        {
            // Devices in current and old are matched by Name, so a renamed device does not pair
            // with its old entry. Names are expected to be unique in each list for the matching to
            // be unambiguous.
            Changes = GetChanges(current, old, x => x.Name).ToList();
        }

        #endregion
    }
}
