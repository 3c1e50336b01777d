/*
 * Registers AutoMapper maps in both directions between the meta DTO constraint types and the
 * Ixraren.Am entity constraint types. Each pair is handed wholly to a custom type converter, so
 * AutoMapper does no member-by-member mapping for these types.
 */
using AutoMapper;

using dralaria.lib.am.client.module.access_manager.mapper.converters;

using EnumerationConstraint = Ixraren.Am.EnumerationConstraints;
using EntityEnumItem = Ixraren.Am.EnumerationConstraintsItem;
using EnumItem = dralaria.primitives.dto.meta.EnumerationItem;
using EntityRangeConstraint = Ixraren.Am.RangeConstraint;
using MetaEnumerationRange = dralaria.primitives.dto.meta.EnumerationConstraint;
using MetaRangeConstraint = dralaria.primitives.dto.meta.RangeConstraint;

namespace ixraren.interactions.am.module.mapper
{
    /// <summary>
    /// Contains profile for Constraints
    /// </summary>
    public class ConstraintProfile : Profile
    {
        /// <summary>
        /// Explicit constructor
        /// </summary>
        public ConstraintProfile()
        {
            // ConvertUsing<T> requires T to implement ITypeConverter for the given source and
            // destination, so EnumConstraintConverter serves all four enumeration pairs here, and
            // AutoMapper builds the converter instance when a map runs.
            CreateMap<MetaEnumerationRange, EnumerationConstraint>().ConvertUsing<EnumConstraintConverter>();
            CreateMap<EnumerationConstraint, MetaEnumerationRange>().ConvertUsing<EnumConstraintConverter>();
            CreateMap<EnumItem, EntityEnumItem>().ConvertUsing<EnumConstraintConverter>();
            CreateMap<EntityEnumItem, EnumItem>().ConvertUsing<EnumConstraintConverter>();
            // Range constraints in both directions go through RangeConstraintConverter.
            CreateMap<EntityRangeConstraint, MetaRangeConstraint>().ConvertUsing<RangeConstraintConverter>();
            CreateMap<MetaRangeConstraint, EntityRangeConstraint>().ConvertUsing<RangeConstraintConverter>();
        }
    }
}
