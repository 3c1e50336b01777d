/*
 * Result record pairing an error number with a description that defaults to empty.
 */
namespace dralaria.driver.zkteco.module.services.api.models;

public record struct ApiResult(int Error, string Description = "");
