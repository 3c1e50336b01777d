/*
 * Registers AutoMapper maps between the dralaria data model types and the Ixraren.Am descriptor
 * types, and hands every map to a dedicated ITypeConverter instead of mapping member by member.
 * Most entity types get a map in each direction, and one converter class serves both. Identifiers,
 * parameters and passages also have maps that run one way only. Converters can call context.Mapper
 * for nested values (the access point converter maps its timezone this way), so the maps they rely
 * on must be registered in this same profile.
 */
using dralaria.boilerplate.data.model;
using dralaria.lib.am.client.module.access_manager.mapper.converters;
using AutoMapper;
using System.Collections.Generic;
using Ixraren.Am;
using dralaria.primitives.dto.meta;
namespace dralaria.lib.am.client.module.access_manager.mapper;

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
    CreateMap<Vehicle, VehicleDescriptor>().ConvertUsing<VehicleConverter>();
    CreateMap<VehicleDescriptor, Vehicle>().ConvertUsing<VehicleConverter>();
    
    //Identifiers
    CreateMap<IIdentifier, IdentifierDescriptor>().ConvertUsing<IdentifierConverter>();
    CreateMap<IdentifierDescriptor, IIdentifier>().ConvertUsing<IdentifierConverter>();
    // Several descriptor kinds share IIdentifier and one converter class, so the destination type
    // requested from the mapper decides which Convert overload runs.
    CreateMap<IIdentifier, PinCodeDescriptor>().ConvertUsing<IdentifierConverter>();
    CreateMap<PinCodeDescriptor, IIdentifier>().ConvertUsing<IdentifierConverter>();
    CreateMap<IIdentifier, PhotoDescriptor>().ConvertUsing<IdentifierConverter>();
    CreateMap<PhotoDescriptor, IIdentifier>().ConvertUsing<IdentifierConverter>();
    // Only the descriptor-to-IIdentifier direction is registered for biometric descriptors.
    CreateMap<BiometricDescriptor, IIdentifier>().ConvertUsing<IdentifierConverter>();

    CreateMap<Param, PropertyDescriptor>().ConvertUsing<ParamConverter>();
    // Property and property-value collections both collapse into one read-only string-keyed
    // dictionary, and only in that direction.
    CreateMap<IEnumerable<PropertyDescriptor>, IReadOnlyDictionary<string, object>>()
      .ConvertUsing<ParamConverter>();
    CreateMap<IEnumerable<PropertyValueDescriptor>, IReadOnlyDictionary<string, object>>()
      .ConvertUsing<ParamConverter>();
    
    // A stored passage maps into the PassageLog type nested in PassageRequest, one way only.
    CreateMap<dralaria.boilerplate.data.models.Passage, Ixraren.Am.Internal.PassageRequest.Types.PassageLog>()
      .ConvertUsing<PassageConverter>();
  }
}
