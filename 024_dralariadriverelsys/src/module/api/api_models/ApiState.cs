/*
 * Immutable value record linking an SDK id to a string state identifier, compared by value.
 */
namespace dralaria.driver.elsys.module.api.api_models;

internal record struct ApiState(int SdkId, string StateId);
