using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Device.Manager.Commands
{
    using API;
    using Device.Dto;
    using Manager.Events;

    /// <summary>
	/// A device(s) modify response.
	/// </summary>
    [Name(DeviceManagerBaseAPI.Commands.DevicesModify)]
    public class DevicesModifyResponse : EntityModifications<DeviceDto>
    {
        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesModifyResponse() { }

        /// <summary>
        /// Computes modified devices from differences between current and old devices.
        /// </summary>
        /// <param name="current">Current device(s).</param>
        /// <param name="old">Old device(s).</param>
        public DevicesModifyResponse(IEnumerable<DeviceDto> current, IEnumerable<DeviceDto> old)
        {
            // Pairs current and old devices by Name to build the change list; the response carries
            // the same shape as the devices modified event built from the same two lists.
            Changes = GetChanges(current, old, x => x.Name).ToList();
        }

        #endregion
    }
}
