/*
 * Outcome of an API command: whether it completed, plus a message.
 */
namespace dralaria.driver.st_perimetr.module.api.models;

public record struct ApiResult(bool IsCompleted, string Message);
