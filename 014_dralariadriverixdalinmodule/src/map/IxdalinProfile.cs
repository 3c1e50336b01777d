/*
 * Registers the module's AutoMapper maps, sending each API or device type to its own custom
 * converter. Every map here is built entirely by that converter's Convert method rather than
 * member by member, so a changed field must be changed in the converter.
 */
using dralaria.driver.ixdalin.module.api.responses.events;
using dralaria.driver.ixdalin.module.api.responses.facial_recognition_device;
using dralaria.driver.ixdalin.module.api.responses.fingerprint_device;
using dralaria.driver.ixdalin.module.devices;
using dralaria.driver.ixdalin.module.devices.interfaces;
using AutoMapper;

namespace dralaria.driver.ixdalin.module.map
{
	public class IxdalinProfile : Profile
	{
		public IxdalinProfile()
		{
			CreateMap<FRDeviceInfo, IChildDevice>()
				.ConvertUsing<ChildFRDeviceConverter>();

			CreateMap<FingerprintDeviceInfo, IChildDevice>()
				.ConvertUsing<ChildFingerprintDeviceConverter>();

			CreateMap<RootDevice, primitives.poco.interfaces.IUnit>()
				.ConvertUsing<RootDeviceConverter>();

			CreateMap<IxdalinDevice, RootDevice>()
				.ConvertUsing<IxdalinDeviceConverter>();

			CreateMap<DeviceEvent, DriverEvent>()
				.ConvertUsing<DriverEventConverter>();

		}

	}
}
