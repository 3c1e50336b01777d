/*
 * Mutable record pairing a Rubezh URL with an OccuredAfter timestamp.
 */
namespace dralaria.driver.rubezh_r3_nt.module.api.models
{
    public record RubezhDB
    {
        public string RubezhUrl { get; set; }
        public DateTimeOffset OccuredAfter { get; set; }
    }
}
