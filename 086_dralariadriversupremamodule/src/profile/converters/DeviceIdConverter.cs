/*
 * Converts a Suprema device reference into a WSDeviceId by copying its Id and Name.
 */
using AutoMapper;

using dralaria.driver.suprema.module.api;

namespace dralaria.driver.suprema.module.profile.converters{

  public class DeviceIdConverter : ITypeConverter<Device_id14,WSDeviceId>{

    public WSDeviceId Convert(Device_id14 source, WSDeviceId destination, ResolutionContext context) {
      // A null source gives null. A destination already supplied by the mapper is returned
      // unchanged, not filled.
      return source != null ?
        destination ??
        new WSDeviceId{
          Id = source.Id,
          Name = source.Name
        }
        : default;
	  }
	}
}
