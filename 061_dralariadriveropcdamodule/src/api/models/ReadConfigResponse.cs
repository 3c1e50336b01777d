using System.Collections.Generic;
using dralaria.driver.opc.da.module.interfaces;

namespace dralaria.driver.opc.da.module.api.models;

/// <summary>
///     Configuration reading response.
/// </summary>
public record ReadConfigResponse(
    string BaseUid,
    string Type,
    IDictionary<string, object> Settings,
    IEnumerable<INode> InternalConfiguration);
