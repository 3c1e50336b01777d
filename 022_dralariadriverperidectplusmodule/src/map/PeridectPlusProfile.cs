/*
 * Registers the driver's AutoMapper conversions. Raw device byte buffers become state, time-sync
 * and limits models through their binary decoders, and a configuration tree becomes (uid, unit)
 * pairs through ConfigResponseConverter, which needs the unit in the mapping context.
 */
using System.Collections.Generic;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.primitives.poco.interfaces;
using AutoMapper;

namespace dralaria.driver.peridect_plus.module.map;

public class PeridectPlusProfile : Profile
{
    public PeridectPlusProfile()
    {
        CreateMap<byte[], PeridectState>()
            .ConvertUsing<StateConverter>();
        CreateMap<byte[], TimeSync>()
            .ConvertUsing<TimeSyncConverter>();
        CreateMap<byte[], Limits>()
            .ConvertUsing<LimitsConverter>();
        CreateMap<PeridectConfig, IEnumerable<(string, IUnit)>>()
            .ConvertUsing<ConfigResponseConverter>();
    }
}
