/*
 * Device record with numeric id, name, integer status and a door list that is empty by default.
 */
namespace dralaria.driver.suprema.module.models;

public record SupremaDevice
{
  public long Id { get; init; }
  public string Name { get; init; } = "";
  public int Status { get; init; }
  public List<SupremaDoor> Doors { get; init; } = new List<SupremaDoor>();
}
