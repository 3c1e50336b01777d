/*
 * Converts access points between the descriptor message and the domain model, handing the nested
 * timezone to the mapper.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using Ixraren.Am;
using AutoMapper;

namespace dralaria.ixraren.driver.module.adapters.access_manager.mapper.converters;

public class AccessPointConverter : ITypeConverter<AccessPointDescriptor, AccessPoint>,  ITypeConverter<AccessPoint, AccessPointDescriptor>
{
    public AccessPoint Convert(AccessPointDescriptor source, AccessPoint destination,
        ResolutionContext context)
    {
        // The descriptor's UnitUid is passed as the first constructor argument, and its Id and
        // AccessLevelId are not read.
        return new AccessPoint(source.UnitUid, source.Name, context.Mapper.Map<Timezone>(source.Timezone));
    }

    public AccessPointDescriptor Convert(AccessPoint source, AccessPointDescriptor destination,
        ResolutionContext context)
    {
        // The reverse direction puts the model's Uid into UnitUid and sets Id and AccessLevelId to
        // empty strings.
        var point = new AccessPointDescriptor()
        {
            Id = string.Empty,
            Name = source.Name,
            UnitUid = source.Uid,
            AccessLevelId = string.Empty,
            Timezone = context.Mapper.Map<TimezoneDescriptor>(source.Timezone),
        };
        
        return point;    }
}
