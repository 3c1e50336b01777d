/*
 * Declares a record with no members, so its type carries all of its information.
 */
namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands;

public record CommandSuccessResponse;
