/*
 * Carries a single boolean outcome as an immutable value-type record.
 */
namespace dralaria.driver.voron.module.api.models;

public record struct ApiResult(bool Result)
{
}
