using dralaria.driver.solderel.module.interfaces;

namespace dralaria.driver.solderel.module.api.models;

/// <param name="BaseUid">Server 識別碼</param>
/// <param name="Type">Server 類別</param>
/// <param name="Settings">設定值</param>
/// <param name="InternalConfiguration">Server 的結構內容</param>
public record ReadConfigResponse(
    string BaseUid,
    string Type,
    IDictionary<string, dynamic?> Settings,
    IEnumerable<INode> InternalConfiguration);
