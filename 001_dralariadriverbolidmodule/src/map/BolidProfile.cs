/*
 * Registers AutoMapper maps that turn service person, access level and time window models into
 * domain Person, Level and Timezone objects, each built by DataConverter.
 */
using AutoMapper;
using dralaria.driver.bolid.module.api.models;

namespace dralaria.driver.bolid.module.map;

public class BolidProfile : Profile
{
    public BolidProfile()
    {
        CreateMap<TPersonData, boilerplate.data.model.Person>()
            .ConvertUsing<DataConverter>();

        CreateMap<TAccessLevel, boilerplate.data.model.Level>()
            .ConvertUsing<DataConverter>();

        CreateMap<TTimeWindow, boilerplate.data.model.Timezone>()
            .ConvertUsing<DataConverter>();
    }
}
