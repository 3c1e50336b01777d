/*
 * Registers both mappings from ConfigIn, to one ConfigOut and to a sequence of them, so each
 * resolves through ConfigConverter.
 */
using dralaria.driver.rubezh_08.module.services.api.models;

using AutoMapper;

using System.Collections.Generic;

namespace dralaria.driver.rubezh_08.module.map;

internal class RubezhProfile : Profile
{
    public RubezhProfile()
    {
        CreateMap<ConfigIn, ConfigOut>().ConvertUsing<ConfigConverter>();

        CreateMap<ConfigIn, IEnumerable<ConfigOut>>().ConvertUsing<ConfigConverter>();
    }
}
