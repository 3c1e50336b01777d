using System.Collections.Generic;

namespace Brivimex.Device.Manager.Commands
{
    using API;
    using Device.Dto;

    /// <summary>
    /// A device(s) get by correlation data response.
    /// </summary>
    [Name(DeviceManagerBaseAPI.Commands.DevicesGetByCorrelationData)]
    public class DevicesGetByCorrelationDataResponse : EntityItems<DeviceDto>
    {
        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesGetByCorrelationDataResponse() { }

        /// <summary>
        /// Constructor that takes a device list.
        /// </summary>
        /// <param name="items">The device list.</param>
        public DevicesGetByCorrelationDataResponse(IEnumerable<DeviceDto> items) : base(items) { }

        #endregion
    }
}
