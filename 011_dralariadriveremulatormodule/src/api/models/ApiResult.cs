/*
 * Pairs an operation's success flag with a descriptive text.
 */
namespace dralaria.driver.emulator.module.api.models;

internal record struct ApiResult(bool Success, string Description);
