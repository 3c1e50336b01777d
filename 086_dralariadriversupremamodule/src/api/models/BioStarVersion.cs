/*
 * Identifies the BioStar server generation, with Unknown as the zero default.
 */
namespace dralaria.driver.suprema.module.api.models;

public enum BioStarVersion
{
    Unknown = 0,
    BioStar2 = 1,
    BioStarX = 2,
}
