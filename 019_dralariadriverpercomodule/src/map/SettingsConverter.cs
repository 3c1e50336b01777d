using dralaria.driver.perco.module.api;
using dralaria.primitives.poco.interfaces;
using AutoMapper;

namespace dralaria.driver.perco.module.map
{
    public partial class SettingsConverter : ITypeConverter<ReadConfigResponse, ISettings>
    {
    }
}
