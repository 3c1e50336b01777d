using Ixraren.Am;
using AutoMapper;
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.adapters.access_manager.mapper.converters;

public partial class DepartmentConverter : ITypeConverter<Department, DepartmentDescriptor>, ITypeConverter<DepartmentDescriptor, Department>
{
}
