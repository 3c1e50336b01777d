/*
 * Registers the ModbusConfig to ConfigNode sequence map, with ModbusConfigConverter doing the
 * conversion.
 */
using AutoMapper;

using dralaria.driver.modbus.module.api.models;


namespace dralaria.driver.modbus.module.map;

internal class ModbusProfile : Profile
{
	public ModbusProfile()
	{
		CreateMap<ModbusConfig, IEnumerable<ConfigNode>>()
			.ConvertUsing<ModbusConfigConverter>();
	}
}
