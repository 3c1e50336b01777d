using System.Collections.Generic;

namespace Brivimex.Device.Manager.Commands
{
    using API;
    using Device.Dto;

    /// <summary>
    /// A device(s) get by categories response.
    /// </summary>
    [Name(DeviceManagerBaseAPI.Commands.DevicesGetByCategories)]
    public class DevicesGetByCategoriesResponse : EntityPageItems<DeviceDto>
    {
        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesGetByCategoriesResponse() { }

        /// <summary>
        /// Constructor that takes a single device.
        /// </summary>
        /// <param name="item">A Device.</param>
        public DevicesGetByCategoriesResponse(DeviceDto item) : base(item) { }

        /// <summary>
        /// Constructor that takes a a list of device.
        /// </summary>
        /// <param name="items">The device list.</param>
        public DevicesGetByCategoriesResponse(IEnumerable<DeviceDto> items) : base(items) { }

        /// <summary>
        /// Constructor that takes a list of device, total number of devices and pagination. 
        /// </summary>
        /// <param name="items">The device list.</param>
        /// <param name="totalCount">Total number of devices.</param>
        /// <param name="pagination">Pagination.</param>
        public DevicesGetByCategoriesResponse(
            IEnumerable<DeviceDto> items,
            int totalCount,
            Pagination pagination) : base(items, totalCount, pagination)
                { }

        #endregion
    }
}
