using System.Collections.Generic;

namespace Brivimex.Device.Manager.Commands
{
    using API;
    using Device.Dto;

    /// <summary>
    /// A device(s) get response.
    /// </summary>
    [Name(DeviceManagerBaseAPI.Commands.DevicesGet)]
    public class DevicesGetResponse : EntityItems<DeviceDto>
    {
        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesGetResponse() { }

        /// <summary>
        /// Constructor that takes a device list.
        /// </summary>
        /// <param name="items">The device list.</param>
        public DevicesGetResponse(IEnumerable<DeviceDto> items) : base(items) { }

        #endregion
    }
}
