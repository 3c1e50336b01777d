/*
 * Registers AutoMapper maps that turn panel, door and reader query results into units, each
 * handled by its own converter class.
 */
using dralaria.driver.selnora.module.api.rest.api.Panels;
using dralaria.driver.selnora.module.api.rest.api.Readers;
using AutoMapper;
using dralaria.driver.selnora.module.api.rest.api.Doors;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.selnora.module.map;

public class OdysseyProfile : Profile
{
    public OdysseyProfile()
    {
        CreateMap<QueryPanel, IUnit>().ConvertUsing<QueryPanelConverter>();

        CreateMap<QueryDoor, IUnit>().ConvertUsing<QueryDoorConverter>();

        CreateMap<QueryReader, IUnit>().ConvertUsing<QueryReaderConverter>();
    }
}
