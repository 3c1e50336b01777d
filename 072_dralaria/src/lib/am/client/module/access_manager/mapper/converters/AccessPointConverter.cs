/*
 * Converts access points between the domain model and the Ixraren.Am descriptor, and hands the
 * nested timezone to the mapper's registered timezone maps.
 */
using AutoMapper;
using dralaria.boilerplate.data.model;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters;

public class AccessPointConverter : ITypeConverter<Ixraren.Am.AccessPointDescriptor, AccessPoint>,
  ITypeConverter<AccessPoint, Ixraren.Am.AccessPointDescriptor>
{
  public AccessPoint Convert(Ixraren.Am.AccessPointDescriptor source, AccessPoint destination, ResolutionContext context)
  {
    // Only UnitUid, Name and Timezone are read, so the descriptor's Id and AccessLevelId are
    // dropped.
    return FactoryExtension.CreateAccessPoint(source.UnitUid, source.Name,
      context.Mapper.Map<Timezone>(source.Timezone));
  }

  public Ixraren.Am.AccessPointDescriptor Convert(AccessPoint source, Ixraren.Am.AccessPointDescriptor destination,
    ResolutionContext context)
  {
    // Id and AccessLevelId are filled with empty strings, and UnitUid takes the domain Uid.
    return new Ixraren.Am.AccessPointDescriptor
    {
      Id = "",
      Name = source.Name,
      UnitUid = source.Uid,
      AccessLevelId = "",
      Timezone = context.Mapper.Map<Ixraren.Am.TimezoneDescriptor>(source.Timezone)
    };
  }
}
