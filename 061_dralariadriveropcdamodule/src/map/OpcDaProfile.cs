/*
 * Registers the AutoMapper conversions: config trees become unit pairs through ConfigConverter,
 * and both OPC read results and value data become item data.
 */
using AutoMapper;
using AxxOpcRcw.Misc;
using dralaria.driver.opc.da.module.api.models;

namespace dralaria.driver.opc.da.module.map;

internal sealed class OpcDaProfile : Profile
{
    public OpcDaProfile()
    {
        CreateMap<ConfigIn, IEnumerable<ConfigOut>>().ConvertUsing<ConfigConverter>();
        CreateMap<ReadResult, ItemData>().ConvertUsing<ValueDataConverter>();
        CreateMap<ValueData, ItemData>().ConvertUsing<ValueDataConverter>();
    }
}
