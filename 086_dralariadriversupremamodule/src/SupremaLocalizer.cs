/*
 * Empty sealed class in the driver module namespace; it declares no members.
 */
namespace dralaria.driver.suprema.module;

using Microsoft.Extensions.Localization;

public sealed class SupremaLocalizer {
}
