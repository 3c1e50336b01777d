/*
 * Builds an access level descriptor from a domain level and turns each of the level's access
 * points into a nested descriptor tagged with the level's id.
 */
using System.Linq;
using Ixraren.Am;
using AutoMapper;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.adapters.access_manager.mapper.converters;

public partial class LevelConverter : ITypeConverter<Level, AccessLevelDescriptor>, ITypeConverter<AccessLevelDescriptor, Level> 
{
    private const string _alwaysUid = "ffffffff-ffff-ffff-ffff-ffffffffffff";
    
    public AccessLevelDescriptor Convert(Level source, AccessLevelDescriptor destination,
        ResolutionContext context)
    {
        // Each nested point takes its own Uid as Id, unlike AccessPointConverter, which leaves Id
        // empty. Its timezone goes through the mapper, and the collection initializer adds the
        // whole projected sequence to the repeated field.
        var level = new AccessLevelDescriptor
        {
            Id = source.Uid,
            Name = source.Name,
            AccessPoints =
            {
                source.AccessPoints.Select(
                    ap => new AccessPointDescriptor()
                    {
                        Id = ap.Uid,
                        Name = ap.Name,
                        AccessLevelId = source.Uid,
                        Timezone = context.Mapper.Map<TimezoneDescriptor>(ap.Timezone)
                    })
            }
        };

        return level;
    }
}
