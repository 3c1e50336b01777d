using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.services.data_importers;

/// <summary>
/// One person read from a device, with the access manager's id of its department (empty for none).
/// </summary>
internal record PersonImportData(Person Person, string DepartmentId);
