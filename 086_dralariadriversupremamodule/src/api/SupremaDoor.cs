/*
 * Describes one door by id, name and an integer status code.
 */
namespace dralaria.driver.suprema.module.api
{
    public record SupremaDoor
    {
        public int Id { get; init; }
        public string Name { get; init; }
        public int Status { get; init; }
    }
}
