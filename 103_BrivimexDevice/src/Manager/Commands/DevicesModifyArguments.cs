using System.Collections.Generic;

namespace Brivimex.Device.Manager.Commands
{
    using API;
    using Device.Dto;

    /// <summary>
    /// Device(s) modify arguments.
    /// </summary>
    [Name(DeviceManagerBaseAPI.Commands.DevicesModify)]
    public class DevicesModifyArguments : EntityItems<DeviceNamedMutationDto>
    {
        #region Constructors

        /// <summary>
        /// Internal only constructor.
        /// </summary>
        public DevicesModifyArguments() { }

        /// <summary>
        /// Constructor that accepts a single device.
        /// </summary>
        /// <param name="item">Device configuration information.</param>
        public DevicesModifyArguments(DeviceNamedMutationDto item) : base(item) { }

        /// <summary>
        /// Constructor that accepts a device list.
        /// </summary>
        /// <param name="items">Device configuration information.</param>
        public DevicesModifyArguments(IEnumerable<DeviceNamedMutationDto> items) : base(items) { }

        #endregion
    }

}
