using Ixraren.Am;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.lib.am.client.module.access_manager.extensions;
using dralaria.lib.am.client.module.access_manager.v1;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters
{
    public partial class DepartmentConverter : ITypeConverter<Department, DepartmentDescriptor>, ITypeConverter<DepartmentDescriptor, Department>
    {
    }
}
