/*
 * Access level data: LevelName starts empty, while Describe stays null unless set.
 */
namespace dralaria.driver.ixdalin.module.api.responses.access_level;

public record AccessLevel
{
    public int ID { get; set; }
    public string LevelName { get; set; } = string.Empty;
    public string Describe { get; set; }
}
