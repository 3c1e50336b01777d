/*
 * Converts a department model to and from its descriptor, recursing into child departments and
 * people through context.Mapper so the whole tree is mapped by whichever converters are registered
 * for those types. The external_id and dralaria_source keys of the model's additional params
 * become dedicated descriptor fields and are written back on the way in; every other key travels
 * as an extended param.
 */
using Ixraren.Am;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.lib.am.client.module.access_manager.extensions;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters
{
    public partial class DepartmentConverter : ITypeConverter<Department, DepartmentDescriptor>, ITypeConverter<DepartmentDescriptor, Department>
    {
        public DepartmentDescriptor Convert(Department source, DepartmentDescriptor destination, ResolutionContext context)
        {
            // Keys moved into dedicated fields; they are filtered out of ExtendedParams below so
            // they do not appear twice.
            HashSet<string> _specialParams = ["external_id", "dralaria_source"];

            var descriptor = new DepartmentDescriptor
            {
                Id = source.Uid,
                Name = source.Name,
                ExternalId = source.AdditionalParams.TryGetValue("external_id", out var extId) ? extId?.ToString() ?? string.Empty : string.Empty
            };

            descriptor.Departments.Add(source.Departments.Select(d => context.Mapper.Map<DepartmentDescriptor>(d)));
            descriptor.People.Add(source.People.Select(p => context.Mapper.Map<PersonDescriptor>(p)));
            descriptor.ExtendedParams.Add(source.AdditionalParams.ExceptBy(_specialParams, kvp => kvp.Key)
                .Select(kvp => PropertyDescriptorHelper.GetAdditionalParamFromDescriptor(kvp.Key, kvp.Value)));

            if (source.AdditionalParams.TryGetValue("dralaria_source", out var sourceOfDepartment))
                descriptor.Source = sourceOfDepartment?.ToString() ?? string.Empty;

            return descriptor;
        }

        public Department Convert(DepartmentDescriptor source, Department destination, ResolutionContext context)
        {
            var additionalParams = source.ExtendedParams.ToDictionary(p => p.Id, PropertyDescriptorHelper.GetExtentedParamValue);
            // external_id is always written, so an empty ExternalId still yields the key with an
            // empty string. This assignment overwrites an extended param with that Id, and
            // ToDictionary above throws if two extended params share an Id.
            additionalParams["external_id"] = source.ExternalId;
            if (!string.IsNullOrEmpty(source.Source))
                additionalParams["dralaria_source"] = source.Source;

            return FactoryExtension.CreateDepartment(source.Id, source.Name,
                source.Departments.Select(d => context.Mapper.Map<Department>(d)).ToArray(),
                source.People.Select(p => context.Mapper.Map<Person>(p)).ToArray(),
                additionalParams);
        }
    }
}
