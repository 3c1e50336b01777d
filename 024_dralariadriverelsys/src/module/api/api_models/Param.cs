/*
 * Key-value pair of a string Id and an untyped object value, which boxes value types.
 */
namespace dralaria.driver.elsys.module.api.api_models;

internal record struct Param(string Id, object Val);
