/*
 * Outcome of an API call: success flag plus error text on failure.
 */
namespace dralaria.driver.activemq.module.models;

public record ApiResult(bool IsOk, string Error);
