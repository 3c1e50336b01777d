/*
 * Registers AutoMapper conversions between the domain model types and the Ixraren.Am descriptor
 * messages. Each pair is mapped in both directions through one converter class that implements
 * both ITypeConverter interfaces, so a field mapping is changed in that single class. Converters
 * call context.Mapper.Map for nested values, such as an access point's timezone, so those nested
 * pairs must stay registered here for the outer conversion to work.
 */
using Ixraren.Am;
using AutoMapper;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.ixraren.driver.module.adapters.access_manager.mapper.converters;

namespace dralaria.ixraren.driver.module.adapters.access_manager.mapper;

public class AccessManagerProfile : Profile
{
    public AccessManagerProfile()
    {
        CreateMap<Timezone, TimezoneDescriptor>().ConvertUsing<TimezoneConverter>();
        CreateMap<TimezoneDescriptor, Timezone>().ConvertUsing<TimezoneConverter>();

        CreateMap<TimezoneInterval, IntervalDescriptor>().ConvertUsing<IntervalConverter>();
        CreateMap<IntervalDescriptor, TimezoneInterval>().ConvertUsing<IntervalConverter>();

        CreateMap<TimezoneShiftworkInterval, ShiftIntervalDescriptor>().ConvertUsing<ShiftIntervalConverter>();
        CreateMap<ShiftIntervalDescriptor, TimezoneShiftworkInterval>().ConvertUsing<ShiftIntervalConverter>();

        CreateMap<Department, DepartmentDescriptor>().ConvertUsing<DepartmentConverter>();
        CreateMap<DepartmentDescriptor, Department>().ConvertUsing<DepartmentConverter>();

        CreateMap<Level, AccessLevelDescriptor>().ConvertUsing<LevelConverter>();
        CreateMap<AccessLevelDescriptor, Level>().ConvertUsing<LevelConverter>();

        CreateMap<AccessPointDescriptor, AccessPoint>().ConvertUsing<AccessPointConverter>();
        CreateMap<AccessPoint, AccessPointDescriptor>().ConvertUsing<AccessPointConverter>();

        CreateMap<Person, PersonDescriptor>().ConvertUsing<PeopleConverter>();
        CreateMap<PersonDescriptor, Person>().ConvertUsing<PeopleConverter>();

        CreateMap<IIdentifier, IdentifierDescriptor>().ConvertUsing<IdentifierConverter>();
        CreateMap<IdentifierDescriptor, IIdentifier>().ConvertUsing<IdentifierConverter>();
        
        // Photos map one way only: a PhotoDescriptor becomes an IIdentifier, and no reverse map is
        // registered.
        CreateMap<PhotoDescriptor, IIdentifier>().ConvertUsing<PhotoConverter>();
    }
}
