/*
 * Value record that wraps an array of AcrcApiModel entries.
 */
namespace dralaria.driver.telnemex.module.models.api_models
{
    public record struct AcrcApiModels(AcrcApiModel[] Models);
}
