using System.Collections.Generic;

namespace Brivimex.Device.Manager.Commands
{
    using API;
    using Device.Dto;

    /// <summary>
    /// A device(s) list response.    
    /// </summary>
    [Name("devices_list")]
    public class DevicesListResponse : EntityPageItems<DeviceDigestDto>
    {
        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesListResponse() { }

        /// <summary>
        /// Constructor that takes a single device.
        /// </summary>
        /// <param name="item">A Device.</param>
        public DevicesListResponse(DeviceDigestDto item) : base(item) { }

        /// <summary>
        /// Constructsr that takes a list of devices.
        /// </summary>
        /// <param name="items">The devices list.</param>
        public DevicesListResponse(IEnumerable<DeviceDigestDto> items) : base(items) { }

        /// <summary>
        /// Constructsr that takes a list of devices, total of devices and pagination. 
        /// </summary>
        /// <param name="items">The devices list.</param>
        /// <param name="totalCount">Total number of devices.</param>
        /// <param name="pagination">Pagination.</param>
        public DevicesListResponse(
            IEnumerable<DeviceDigestDto> items,
            int totalCount,
            Pagination pagination) : base(items, totalCount, pagination) { }

        #endregion
    }

}
