using dralaria.driver.bolid.module.consts;

namespace dralaria.driver.bolid.module.api.impl;

/// <summary>
/// This type defines a struct data for holding key data code.
/// </summary>
internal record struct KeyCodeData(CodeType CodeType = CodeType.Undefined, string Code = null);
