using System.Collections.Generic;

namespace Brivimex.Device.Manager.Commands
{
    using API;
    using Device.Dto;

    /// <summary>
    /// A device(s) discover response.
    /// </summary>
    [Name(DeviceManagerBaseAPI.Commands.DevicesDiscover)]
    public class DevicesDiscoverResponse : EntityItems<DeviceSnapshotBaseDto>
    {
        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesDiscoverResponse() { }

        /// <summary>
        /// Constructor that takes a discovered device(s) list.
        /// </summary>
        /// <param name="items">Discovered device(s) list.</param>
        public DevicesDiscoverResponse(IEnumerable<DeviceSnapshotBaseDto> items) : base(items) { }

        #endregion
    }
}
