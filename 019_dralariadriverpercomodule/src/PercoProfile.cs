/*
 * Registers AutoMapper maps: ConfigOutput to unit pairs or to a single unit through
 * ConfigResponseConverter, and StateV2_5 to StateV3.
 */
using dralaria.driver.perco.module.api.model.v2_5.states;
using dralaria.driver.perco.module.map;
using dralaria.driver.perco.module.services.api.models;
using dralaria.driver.perco.module.services.transports.models.v3.states;
using dralaria.primitives.poco.interfaces;
using AutoMapper;
using System.Collections.Generic;

namespace dralaria.driver.perco.module;

public class PercoProfile : Profile
{
    public PercoProfile()
    {
        // Both conversions throw a CoreException unless the caller passes an IUnit under "root" in
        // the mapping items.
        CreateMap<ConfigOutput, IEnumerable<(IUnit, IUnit)>>().ConvertUsing<ConfigResponseConverter>();
        CreateMap<ConfigOutput, IUnit>().ConvertUsing<ConfigResponseConverter>();
        CreateMap<StateV2_5, StateV3>()
            .ForMember(v3 => v3.ValueSuply, x => x.MapFrom(v2_5 => v2_5.ValueSuply.ToString()));
    }
}
