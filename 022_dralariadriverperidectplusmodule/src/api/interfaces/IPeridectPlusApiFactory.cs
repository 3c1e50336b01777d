using System;
using dralaria.driver.peridect_plus.module.api.models;

namespace dralaria.driver.peridect_plus.module.api.interfaces;

/// <summary>
/// Фабрика API для работы с конкретным модулем из конкретного драйвера
/// </summary>
public interface IPeridectPlusApiFactory : IDisposable
{
    /// <summary>
    /// The grubber and state APIs are built from a device API, so create the device API first.
    /// </summary>
    IPeridectPlusApi GetPeridectPlusApi(RootSettings rootSettings);
    IGrubberApi GetGrubberApi(IPeridectPlusApi api);
    
    IStateApi GetStateApi(IPeridectPlusApi api);
}
