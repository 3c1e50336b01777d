using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.services.data_importers;

/// <summary>
/// One department read from a device, with the access manager's id of its parent (empty for a root).
/// </summary>
internal record DepartmentsImportData(Department Department, string ParentId);
