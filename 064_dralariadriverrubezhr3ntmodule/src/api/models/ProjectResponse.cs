namespace dralaria.driver.rubezh_r3_nt.module.api.models;

/// <summary>
/// The active project's id and the ids of the devices that belong to it.
/// </summary>
public record ProjectResponse(string Uuid, HashSet<string> DevicesUuid);
