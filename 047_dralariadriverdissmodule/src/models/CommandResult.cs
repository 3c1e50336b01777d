/*
 * Pairs a success flag with a message in one value-type result.
 */
namespace dralaria.driver.diss.module.models;

public record struct CommandResult(bool IsSuccess, string Message);
