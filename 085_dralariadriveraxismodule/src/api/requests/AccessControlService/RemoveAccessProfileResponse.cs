/*
 * Declares an empty record type whose instances carry no data.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;

public record RemoveAccessProfileResponse
{
}
