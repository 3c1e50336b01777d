/*
 * One device record with id, name, integer status and its doors, whose list defaults to empty.
 */
using System.Collections.Generic;
namespace dralaria.driver.suprema.module.api
{
    public record SupremaDevice
    {
        public int Id { get; init; }
        public string Name { get; init; }
        public int Status { get; init; }
        public List<SupremaDoor> Doors { get; init; } = new List<SupremaDoor>();
    }
}
