
/*
 * Record of a door's id, name and integer status, with Name defaulting to empty.
 */
namespace dralaria.driver.suprema.module.models
{
    public record SupremaDoor
    {
        public long Id { get; init; }

        public string Name { get; init; } = "";

        public int Status { get; init; }
    }
}
